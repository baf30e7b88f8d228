using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 第三方物流提交到下家的方式
    /// </summary>
    public enum ThirdPartySubmitWay : byte {
        /// <summary>
        /// 提交方式,直接提交
        /// </summary>
        [Display( Name = "直接提交到下家" )]
        Direct = 0,
        /// <summary>
        /// 提交方式,间接提交<para/>
        /// 客户提交本地<para/>
        /// 仓库提交到下家
        /// </summary>
        [Display( Name = "客户提交本地，仓库和同行提交到下家" )]
        Indirect = 1,
        /// <summary>
        /// 提交方式,仅仓库提交,不支持客户
        /// </summary>
        [Display( Name = "仅仓库提交，不支持客户及同行" )]
        OnlySupportWarehouse = 2,
        /// <summary>
        /// 提交方式,间接提交<para/>
        /// 客户提交本地<para/>
        /// 仓库提交到下家
        /// </summary>
        [Display(Name = "客户提交本地，仓库和同行提交到下家，打印中转面单" )]
        IndirectWithTempLabel = 3,
        /// <summary>
        /// 提交方式,直接提交到下家,打印中转面单
        /// </summary>
        [Display( Name = "直接提交到下家，打印中转面单" )]
        DirectWithTempLabel = 4,
        None = 5
    }
}
