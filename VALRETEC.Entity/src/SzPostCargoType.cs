/*
 * Cargo kinds numbered 1 to 3; each Display ShortName holds the single letter that also appears in
 * its Name.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 扩展货物类型
    /// </summary>
    public enum SzPostCargoType {
        [Display( Name = "包裹(W)", ShortName = "W" )]
        Wrap = 1,
        [Display( Name = "文件(D)", ShortName = "D" )]
        Document = 2,
        [Display( Name = "袋子(B)", ShortName = "B" )]
        Bag = 3
    }
}
