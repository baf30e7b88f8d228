/*
 * Defines the data shapes for monthly sales appraisal: hot-channel lists, per-channel completion
 * totals, per-salesperson targets with commission points, the editable configs behind them, and
 * per-customer shipping totals and durations. Months are integers limited to 201901–210012.
 * Fractions such as commission points and ratios are stored as decimals, 0.035 for 3.5%, and shown
 * through percent formats; the paired *Per properties let forms edit the same value as a plain
 * percentage. Display strings join a formatted number with the display name of AppraisalTargetType
 * as its unit.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class AppraisalHotChannel
    {
        [Display(Name = "月份")]
        public int YMonth { get; set; }

        [Display(Name = "渠道")]
        public string Channel { get; set; }
    }

    /// <summary>
    /// Binds one month to many channels; ChannelsStr is the multiline text form of Channels used
    /// for editing.
    /// </summary>
    public class AppraisalHotChannels
    {
        [Display(Name = "月份")]
        [Required]
        public int YMonth { get; set; }

        [Display(Name = "渠道")]
        [Required]
        public string[] Channels { get; set; }

        [Display(Name = "渠道")]
        [Required]
        [DataType(DataType.MultilineText)]
        public string ChannelsStr
        {
            // Joins the channels one per line, so a null array yields null rather than an empty
            // string.
            get { return Channels == null ? null : string.Join(Environment.NewLine, Channels); }
            // Splits on CR and LF separately and drops empty pieces, so "A\r\n\r\nB" becomes
            // ["A","B"] and blank lines vanish. A null value sets Channels to null.
            set { Channels = value?.Split(new[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries); }
        }
    }


    /// <summary>
    /// Completion totals for one channel and item in a month; TargetType decides which total is
    /// shown as the completed value.
    /// </summary>
    public class SalesChannelAppraisal
    {
        [Display(Name = "月份")]
        public int YMonth { get; set; }

        [Display(Name = "名称")]
        public string ItemName { get; set; }

        [Display(Name = "渠道")]
        public string Channel { get; set; }

        [Display(Name = "完成票数")]
        [DisplayFormat(DataFormatString = "{0:#,##0}")]
        public decimal TotalQtd { get; set; }

        [Display(Name = "完成重量")]
        [DisplayFormat(DataFormatString = "{0:#,##0.000}")]
        public decimal TotalWeight { get; set; }

        [Display(Name = "完成体积")]
        [DisplayFormat(DataFormatString = "{0:#,##0.000}")]
        public decimal TotalCubic { get; set; }

        [Display(Name = "目标单位")]
        [Required]
        public AppraisalTargetType TargetType { get; set; }

        [Display(Name = "完成值")]
        public string CompleteValueStr
        {
            get
            {
                // The unit text is appended after the number, so 1234.5 kg of weight prints as
                // "1,234.5" followed by the Weight display name.
                var unit = TargetType.GetDisplayName();
                switch (TargetType)
                {
                    case AppraisalTargetType.Poll:
                        return $"{TotalQtd:#,##0}{unit}";
                    case AppraisalTargetType.Weight:
                        // The "#,##0.###" format keeps up to three decimals and drops trailing
                        // zeros, so 2.500 prints as "2.5".
                        return $"{TotalWeight:#,##0.###}{unit}";
                    case AppraisalTargetType.Cubic:
                        return $"{TotalCubic:#,##0.###}{unit}";
                    default:
                        // Any TargetType outside the three cases makes the getter throw instead of
                        // returning text.
                        throw new ArgumentNullException(nameof(TargetType));
                }
            }
        }

        [Display(Name = "业务员")]
        public string SalesName { get; set; }
    }

    /// <summary>
    /// One salesperson's result for a configured item in a month, with the target, the achieved
    /// value and the commission points that apply.
    /// </summary>
    public class SalesAppraisal
    {
        [Display(Name = "月份")]
        [Required]
        [Range(201901, 210012)]
        public int YMonth { get; set; }

        [Display(Name = "分组ID")]
        public int GroupID { get; set; }

        [Display(Name = "分组")]
        public string GroupName { get; set; }

        [Display(Name = "配置ID")]
        public int ConfigID { get; set; }

        [Display(Name = "业务ID")]
        public int SalesID { get; set; }

        [Display(Name = "业务")]
        public string Sales { get; set; }

        [Display(Name = "名称")]
        [Required]
        public string ItemName { get; set; }

        [Display(Name = "目标值")]
        [Required]
        public int TargetValue { get; set; }

        [Display(Name = "目标单位")]
        [Required]
        public AppraisalTargetType TargetType { get; set; }

        [Display(Name = "目标值")]
        public string TargetValueStr
        {
            // Integer target followed by the unit, for example 500 plus the Poll display name.
            get { return TargetValue + TargetType.GetDisplayName(); }
        }

        [Display(Name = "完成值")]
        [Required]
        public decimal CompleteValue { get; set; }

        [Display(Name = "完成值")]
        public string CompleteValueStr
        {
            // The "0.###" format gives at most three decimals with no grouping, so 1234.5678
            // becomes "1234.568".
            get { return CompleteValue.ToString("0.###") + TargetType.GetDisplayName(); }
        }

        [Display(Name = "老客提成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00%}")]
        public decimal PercentagePoints { get; set; }

        [Display(Name = "新客提成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00%}")]
        public decimal NewPercentagePoints { get; set; }

        [Display(Name = "权重")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00%}")]
        public decimal WeightPoints { get; set; }

        [Display(Name = "加成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00%}")]
        public decimal BonusPoints { get; set; }

        /// <summary>
        /// Added to both the old-customer and new-customer base points below; it has no display
        /// attributes of its own.
        /// </summary>
        public decimal TotalBonusPoints { get; set; }

        /// <summary>
        /// Example: PercentagePoints 0.02 plus TotalBonusPoints 0.005 gives 0.025, shown as
        /// "2.50%".
        /// </summary>
        [Display(Name = "老客最终加成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00%}")]
        public decimal FinallyPoints => PercentagePoints + TotalBonusPoints;

        [Display(Name = "新客最终加成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00%}")]
        public decimal NewFinallyPoints => NewPercentagePoints + TotalBonusPoints;
    }

    /// <summary>
    /// Editable monthly target and commission setup for one group and item.
    /// </summary>
    public class AppraisalConfig
    {
        [Display(Name = "No.")]
        public int ConfigID { get; set; }

        [Display(Name = "月份")]
        [Required]
        [Range(201901, 210012)]
        public int YMonth { get; set; }

        [Display(Name = "分组")]
        [Required]
        public int GroupID { get; set; }

        [Display(Name = "分组")]
        public string GroupName { get; set; }

        [Display(Name = "名称")]
        [Required]
        public string ItemName { get; set; }

        [Display(Name = "目标值")]
        [Required]
        public int? TargetValue { get; set; }

        [Display(Name = "目标单位")]
        [Required]
        public AppraisalTargetType TargetType { get; set; }

        [Display(Name = "目标值")]
        public string TargetValueStr
        {
            get
            {
                // When TargetValue is null, Nullable.ToString returns an empty string, so only the
                // unit text remains.
                return TargetValue.ToString() + TargetType.GetDisplayName();
            }
        }

        [Display(Name = "老客提成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##%}")]
        public decimal? PercentagePoints { get; set; }

        /// <summary>
        /// Form-facing view of PercentagePoints as a percentage.
        /// </summary>
        [Display(Name = "老客提成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##}")]
        [Required]
        public decimal? PercentagePointsPer
        {
            // Entering 3.5 stores 0.035 and reading returns 3.5 again; a null on either side stays
            // null.
            get { return PercentagePoints * 100; }
            set { PercentagePoints = value / 100; }
        }

        [Display(Name = "新客提成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##%}")]
        public decimal? NewPercentagePoints { get; set; }

        /// <summary>
        /// Same percent scaling as PercentagePointsPer, applied to NewPercentagePoints.
        /// </summary>
        [Display(Name = "新客提成点")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##}")]
        [Required]
        public decimal? NewPercentagePointsPer
        {
            get { return NewPercentagePoints * 100; }
            set { NewPercentagePoints = value / 100; }
        }


        [Display(Name = "权重")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##%}")]
        public decimal? WeightPoints { get; set; }

        /// <summary>
        /// Same percent scaling, applied to WeightPoints.
        /// </summary>
        [Display(Name = "权重")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##}")]
        [Required]
        public decimal? WeightPointsPer
        {
            get { return WeightPoints * 100; }
            set { WeightPoints = value / 100; }
        }

        /// <summary>
        /// Free text in a multiline box; the format of the channel list inside it is not checked
        /// here.
        /// </summary>
        [Display(Name = "渠道")]
        [Required]
        [DataType(DataType.MultilineText)]
        public string Channels { get; set; }

        [Display(Name = "修改者")]
        public string Modifier { get; set; }

        [Display(Name = "修改时间")]
        public DateTime ModifyTime { get; set; }
    }

    /// <summary>
    /// Maps a shipping duration in months to the share of a customer's volume that counts for
    /// appraisal in that month.
    /// </summary>
    public class AppraisalCustomerConfig
    {
        [Display(Name = "月份")]
        [Required]
        [Range(201901, 210012)]
        public int YMonth { get; set; }

        [Display(Name = "发货时长")]
        [Required]
        [Range(1, 255)]
        public byte Duration { get; set; }

        [Display(Name = "所占比")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##%}")]
        public decimal? Ratio { get; set; }

        /// <summary>
        /// The range 0–100 applies to the percent form, which maps to a stored Ratio between 0 and
        /// 1.
        /// </summary>
        [Display(Name = "所占比")]
        [Required]
        [Range(0, 100)]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##}")]
        public decimal? RatioPer
        {
            // A stored Ratio of 0.25 reads back as 25; null stays null.
            get { return Ratio * 100; }
            set { Ratio = value / 100; }
        }

        [Display(Name = "修改者")]
        public string Modifier { get; set; }

        [Display(Name = "修改时间")]
        public DateTime ModifyTime { get; set; }
    }

    public class AppraisalGroup
    {
        [Display(Name = "No.")]
        public int GroupID { get; set; }

        [Display(Name = "名称")]
        [Required]
        [StringLength(32)]
        public string GroupName { get; set; }

        [Display(Name = "修改者")]
        public string Modifier { get; set; }

        [Display(Name = "修改时间")]
        public DateTime ModifyTime { get; set; }
    }

    /// <summary>
    /// A customer's shipping totals on one channel for a month, together with the appraisal share
    /// taken from Ratio.
    /// </summary>
    public class CustomerChannelMonthCounts
    {
        [Display(Name = "时间")]
        public int YMonth { get; set; }

        [Display(Name = "客户")]
        public int CustomerID { get; set; }

        [Display(Name = "客户名称")]
        public string CustomerName { get; set; }

        [Display(Name = "发货时长")]
        public int DurationMonths { get; set; }

        [Display(Name = "发货渠道")]
        public string Channel { get; set; }

        [Display(Name = "发货重量(KG)")]
        public decimal TotalWeight { get; set; }

        [Display(Name = "总体积")]
        [DisplayFormat(DataFormatString = "{0:#,##0.000}")]
        public decimal TotalCubic { get; set; }

        [Display(Name = "发货运费")]
        public decimal TotalFreight { get; set; }

        [Display(Name = "成本")]
        public decimal TotalCost { get; set; }

        /// <summary>
        /// Derived on every read; with a freight of 120 and a cost of 90 it returns 30.
        /// </summary>
        [Display(Name = "利润")]
        public decimal TotalProfit => TotalFreight - TotalCost;

        [Display(Name = "发货票数")]
        public int TotalQtd { get; set; }

        [Display(Name = "所占比")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##%}")]
        public decimal Ratio { get; set; }

        /// <summary>
        /// Rounds up to a whole ticket: 7 tickets at a Ratio of 0.5 gives 3.5, then 4.
        /// </summary>
        [Display(Name = "绩效票数")]
        public int AppraisalTotalQtd { get { return (int)(Math.Ceiling(TotalQtd * Ratio)); } }

        /// <summary>
        /// Rounds up at the third decimal: 2.4683 × 0.5 = 1.23415, ×1000 = 1234.15, ceiling 1235,
        /// then ÷1000 = 1.235.
        /// </summary>
        [Display(Name = "绩效重量")]
        public decimal AppraisalTotalWeight { get { return Math.Ceiling(TotalWeight * Ratio * 1000) / 1000; } }

        /// <summary>
        /// Uses the same three-decimal round-up as AppraisalTotalWeight, applied to the cubic
        /// total.
        /// </summary>
        [Display(Name = "绩效体积")]
        [DisplayFormat(DataFormatString = "{0:#,##0.000}")]
        public decimal AppraisalTotalCubic { get { return Math.Ceiling(TotalCubic * Ratio * 1000) / 1000; } }

        [Display(Name = "渠道类型")]
        public ChannelType ChannelType { get; set; }

        [Display(Name = "业务员")]
        public string SalesName { get; set; }

        [Display(Name = "统计时间")]
        public DateTime CreateTime { get; set; }
    }

    /// <summary>
    /// A customer's shipping duration and appraisal share on one channel, kept side by side for the
    /// 3-month and 6-month figures.
    /// </summary>
    public class CustomerDuration
    {
        [Display(Name = "年月")]
        public int YMonth { get; set; }

        [Display(Name = "No.")]
        public int CustomerID { get; set; }

        [Display(Name = "客户名称")]
        public string CustomerName { get; set; }

        [Display(Name = "渠道")]
        public string Channel { get; set; }

        [Display(Name = "持续月数(3个月)")]
        public byte DurationMonths { get; set; }

        [Display(Name = "所占比例(3个月)")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##%}")]
        public decimal Ratio { get; set; }

        [Display(Name = "持续月数(6个月)")]
        public byte DurationMonths6 { get; set; }

        [Display(Name = "所占比例(6个月)")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.##%}")]
        public decimal Ratio6 { get; set; }

        [Display(Name = "类型")]
        public ChannelType ChannelType { get; set; }

        [Display(Name = "业务员")]
        public string SalesName { get; set; }
    }
}
