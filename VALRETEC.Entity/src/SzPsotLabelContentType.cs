/*
 * Label print content choices: values 1–3 are single documents, 4–6 combine them, and each
 * ShortName repeats the value as text.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    ///  打印面单格式
    /// </summary>
    public enum SzPsotLabelContentType {
        [Display( Name = "标签", ShortName = "1" )]
        Label = 1,
        [Display( Name = "报关单", ShortName = "2" )]
        CustomsDeclaration = 2,
        [Display( Name = "配货单", ShortName = "3" )]
        DistributionList = 3,
        [Display( Name = "标签+报关单", ShortName = "4" )]
        Label_CustomsDeclaration = 4,
        [Display( Name = "标签+配货单", ShortName = "5" )]
        Label_DistributionList = 5,
        /// <summary>
        /// The value 6 combines all three single documents (1, 2 and 3).
        /// </summary>
        [Display( Name = "标签+报关单+配货单", ShortName = "6" )]
        LabelCustomsDeclarationFormDeliveryForm = 6,
    }

}
