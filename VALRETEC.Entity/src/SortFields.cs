/*
 * Sort choices stored in a byte, each with a Display name for labels; Default is 0.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 排序字段
    /// </summary>
    public enum SortFields : byte{
        [Display( Name = "默认" )]
        Default = 0,
        [Display( Name = "渠道" )]
        Channel = 1,
        [Display( Name = "状态" )]
        Status = 2
    }
}
