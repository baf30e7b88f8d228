/*
 * Lists the number fields a query can search by, each with a Display name for showing to users.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 查询类型
    /// </summary>
    public enum QueryFields {
        [Display( Name = "内单号" )]
        Num = 0,
        [Display( Name = "转单号" )]
        LogisticsNo = 1,
        [Display( Name = "旧 - 转单号" )]
        OldLogisticsNo = 2
    }
}
