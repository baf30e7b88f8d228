/*
 * Maps an original channel to a substitute channel, with a usage share, an effective date and an
 * enabled flag. The attributes drive labels and validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace VALRETEC.Entity
{
    /// <summary>
    /// 渠道映射
    /// </summary>
    public class ChannelMap
    {
        /// <summary>
        /// The defaults make a new mapping valid at once. UsageRate is 100, the top of its 1 to 100
        /// range. EffectiveDate is today at midnight local time, and the mapping is enabled.
        /// </summary>
        public ChannelMap()
        {
            UsageRate = 100;
            EffectiveDate = DateTime.Now.Date;
            IsEnabled = true;
        }

        /// <summary>
        /// 渠道ID
        /// </summary>
        [Display(Name = "No.")]
        public int MapID { get; set; }

        /// <summary>
        /// 原始渠道
        /// </summary>
        [Display(Name="渠道")]
        [Required]
        public string OriginalChannel { get; set; }

        /// <summary>
        /// 映射渠道
        /// </summary>
        [Display(Name = "映射渠道")]
        [Required]
        public string MapChannel { get; set; }

        /// <summary>
        /// 使用占比
        /// </summary>
        [Display(Name = "使用占比")]
        [Required]
        [Range(1, 100)]
        public byte UsageRate { get; set; }

        /// <summary>
        /// 生效日期
        /// </summary> 
        [Display(Name = "生效日期")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}",ApplyFormatInEditMode = true)]
        [Required]
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        [Display(Name = "是否可用")]
        public bool  IsEnabled {get;set;}
        
        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间")]
        public DateTime ModifyTime { get; set; }
    }
}
