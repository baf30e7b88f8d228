/*
 * Roles for submitting to the next carrier, numbered 0 to 3; General (0) is the default value.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 第三方物流提交到下家的方式
    /// </summary>
    public enum ThirdPartySubmitRole {
        [Display( Name = "一般" )]
        General = 0,
        [Display( Name = "同行" )]
        Peer = 1,
        [Display( Name = "仓库" )]
        Warehouse = 2,
        [Display( Name = "仓库不扣费" )]
        WarehouseNoCharge = 3
    }
}
