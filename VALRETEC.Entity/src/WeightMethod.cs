/*
 * Choice of chargeable weight, held in a byte; Auto (0), the default, is labelled as the larger of
 * the two weights.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 首先计费重量
    /// </summary>
    public enum WeightMethod : byte {
        [Display( Name = "两者最大值" )]
        Auto = 0,
        [Display( Name = "出重" )]
        Actual = 1,
        [Display( Name = "泡重" )]
        Volume = 2,
        [Display( Name = "计量重" )]
        Measuring = 3
    }
}
