using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 包裹类型。
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// 文件。
        /// </summary>
        [Display(Name = "文件")]
        Document = 0,

        /// <summary>
        /// 包裹。
        /// </summary>
        [Display(Name = "包裹")]
        Packet = 1,
        
        /// <summary>
        ///防水袋
        /// </summary>
        [Display(Name = "防水袋")]
        WaterproofBag = 2
    }
}
