/*
 * Mail item kinds stored in a byte; each ShortName is the member's numeric value written as text,
 * so Gift gives "1" and Other gives "4".
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 物品类型
    /// </summary>
    public enum SzPostMailCargoType : byte {
        [Display( Name = "Gift 礼品", ShortName = "1" )]
        Gift = 1,
        [Display( Name = "CommercialSample 商品货样", ShortName = "2" )]
        CommercialSample = 2,
        [Display( Name = "Document 文件", ShortName = "3" )]
        Document = 3,
        [Display( Name = "Other 其他", ShortName = "4" )]
        Other = 4
    }
}
