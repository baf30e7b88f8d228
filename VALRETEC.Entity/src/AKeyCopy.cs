/*
 * Carries a request to copy data of the given Type from one month to another; months are integers
 * held between 201901 and 210012, and Verify rejects a non-positive or repeated month.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class AKeyCopy
    {
        [Display(Name = "类型")]
        public AKeyCopyType Type { get; set; }

        [Display(Name = "来源月份")]
        [Required]
        [Range(201901, 210012)]
        public int Source { get; set; }

        [Display(Name = "目标月份")]
        [Range(201901, 210012)]
        [Required]
        public int? Target { get; set; }

        public String Modifier { get; set; }

        public void Verify() {
            if (Source <= 0) {
                throw new ArgumentOutOfRangeException(nameof(Source));
            }
            // A null Target passes here and in the equality test below, because lifted comparisons
            // with null yield false.
            if (Target <= 0) {
                throw new ArgumentOutOfRangeException(nameof(Target));
            }
            if (Source == Target) {
                throw new ArgumentException("来源月份与目标月份不能一样");
            }
        }
    }
}
