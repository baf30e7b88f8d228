using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 客户角色。
    /// </summary>
    [System.Flags]
    public enum CustomerRole
    {
        /// <summary>
        /// 一般客户。
        /// </summary>
        [Display(Name = "一般客户")]
        General = 0,
        /// <summary>
        /// 同行客户。
        /// </summary>
        [Display(Name = "同行客户")]
        Peer = 1,
    }
}
