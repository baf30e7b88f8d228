using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 渠道
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// 渠道名称
        /// </summary>
        [Display(Name = "渠道名称")]
        public string ID { get; set; }

        /// <summary>
        /// 渠道类型
        /// </summary>
        [Display(Name = "渠道类型")]
        public ChannelType Type { get; set; }

        /// <summary>
        /// 渠道代码
        /// </summary>
        [Display(Name = "渠道代码")]
        [StringLength(2, MinimumLength = 2)]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 通途系统代码
        /// </summary>
        [Display(Name = "通途代码")]
        public string ToogToolChannelCode { get; set; }

        /// <summary>
        /// 结算渠道
        /// </summary>
        [Display(Name = "结算渠道")]
        public bool IsSettlement { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间")]
        public DateTime ModifyTime { get; set; }
    }
}
