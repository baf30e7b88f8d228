/*
 * Wraps a single ThirdPartyAccount row, held in Owner, as the common base of the per-carrier
 * account views. Every property here forwards its get and set straight to the same-named column of
 * Owner, so the view keeps no state of its own and a change made through one view of a row shows
 * in any other view of that row. Subclasses give carrier-specific names to the generic Account,
 * SecretKey and ExtN columns. Each subclass passes a ThirdPartyAccountType to this constructor,
 * which ties the view to rows of that type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 单据业务
    /// 账户抽象类
    /// 详细说明可以参考 XMSAccount
    /// 当CemsKind或者 Countries、Postcodes为空时 表示不做限制
    /// </summary>
    public abstract class BasicAccount
    {

        /// <remarks> 此构造函数是为了EF 映射关系保险，通过EF映射关系查询的ThirdPartyAccount一定是正确的
        /// 非通过EF映射关系时不约束</remarks>
        public BasicAccount(ThirdPartyAccount owner,
            ThirdPartyAccountType accountType)
        {
            // Owner must exist before any property is touched, since every accessor dereferences
            // it; a null row would otherwise surface later as a NullReferenceException.
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }
            // A subclass passes its expected type; for example an EC view given a row whose
            // AccountType is XMS throws here, so a subclass that passes a fixed type cannot wrap
            // another carrier's row and reinterpret its ExtN columns.
            if (owner.AccountType != accountType)
            {
                throw new ArgumentOutOfRangeException("accountType");
            }
            Owner = owner;
        }
        /// <summary>
        /// The private setter fixes the wrapped row at construction, so all writes made through
        /// this view land on the same ThirdPartyAccount.
        /// </summary>
        public ThirdPartyAccount Owner { get; private set; }


        /// <summary>
        /// 帐号ID
        /// </summary>
        public int Id
        {
            get
            {
                // Id has no backing field; setting Id on the view changes the key of the wrapped
                // row itself.
                return Owner.Id;
            }
            set
            {
                Owner.Id = value;
            }
        }
    
        /// <summary>
        /// 所属渠道
        /// 例如 COMMON，DEFAULT，XMS2
        /// </summary>
        [Display(Name = "所属渠道")]
        public string CemsKind
        {
            get
            {
                // Per the class summary, a null or empty CemsKind means no channel restriction;
                // this property only stores the text and applies no filtering itself.
                return Owner.CemsKind;
            }
            set
            {
                Owner.CemsKind = value;
            }
        }

        /// <summary>
        /// 可用的国家代码
        /// 多个代码以英文逗号分隔
        /// </summary>
        [DataType(DataType.MultilineText)]
        [Display(Name = "筛选国家代码")]
        public string Countries
        {
            get
            {
                // Kept as one comma-separated string, not a list; no splitting or validation
                // happens in this view.
                return Owner.Countries;
            }
            set
            {
                Owner.Countries = value;
            }
        }

        /// <summary>
        /// 可用的邮编
        /// 多个邮编以英文逗号分隔
        /// </summary>
        [DataType(DataType.MultilineText)]
        [Display(Name = "筛选邮编")]
        public string Postcodes
        {
            get
            {
                return Owner.Postcodes;
            }
            set
            {
                Owner.Postcodes = value;
            }
        }

        /// <summary>
        /// 可用的客户代码
        /// 多个客户代码以英文逗号分隔
        /// </summary>
        [DataType(DataType.MultilineText)]
        [Display(Name = "筛选客户ID")]
        public string CustomerIDs
        {
            get
            {
                return Owner.CustomerIDs;
            }
            set
            {
                Owner.CustomerIDs = value;
            }
        }

        /// <summary>
        /// 重量范围已克为单位，重量范围的最小值
        /// </summary>
        [Display(Name = "筛选最小重量(g)")]
        public int? MinWeight
        {
            get
            {
                // MinWeight and MaxWeight are independent nullable gram values, each written to
                // its own column with no cross-check between them.
                return Owner.MinWeight;
            }
            set
            {
                Owner.MinWeight = value;
            }
        }

        /// <summary>
        /// 重量范围已克为单位，重量范围的最大值
        /// </summary>
        [Display(Name = "筛选最大重量(g)")]
        public int? MaxWeight
        {
            get
            {
                return Owner.MaxWeight;
            }
            set
            {
                Owner.MaxWeight = value;
            }
        }

        /// <summary>
        /// 物品尺寸范围，单位CM，“长宽高”形式，三个维度之间用“-”分割，每个维度的间隔用“，”分割，
        /// 每个维度的最大值和最小值之间用“～”分割
        /// 如下30～35，15～20，23～46
        /// </summary>
        [Display(Name = "筛选长宽高(cm)")]
        public string Dimensions
        {
            get
            {
                // Dimensions is raw text in the format described above, e.g. "30～35，15～20，23～46";
                // no parsing happens in this view.
                return Owner.Dimensions;
            }
            set
            {
                Owner.Dimensions = value;
            }
        }


        /// <summary>
        /// 标签纸张宽度，单位MM
        /// </summary>
        [Display(Name = "标签纸张")]
        public PaperSize PaperSize
        {
            get
            {
                // Subclasses that declare their own string PaperSize hide this enum property; code
                // holding the object as BasicAccount still reaches Owner.PaperSize here.
                return Owner.PaperSize;
            }
            set
            {
                Owner.PaperSize = value;
            }
        }
        /// <summary>
        /// 优先级，数字越大代表优先级越高
        /// </summary>
        [Display(Name = "优先级")]
        public int Priority
        {
            get
            {
                return Owner.Priority;
            }
            set
            {
                Owner.Priority = value;
            }
        }



        /// <summary>
        /// 是否已现金扣费
        /// 0 否 1 是
        /// </summary>
        [Display(Name = "现金扣费")]
        public ChargeStatus ChargeStatus
        {
            get
            {
                return Owner.ChargeStatus;
            }
            set
            {
                Owner.ChargeStatus = value;
            }
        }
        
        /// <summary>
        /// 账户是否可用
        /// </summary>
        [Display(Name = "可用")]
        public bool IsEnabled
        {
            get
            {
                return Owner.IsEnabled;
            }
            set
            {
                Owner.IsEnabled = value;
            }
        }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [Display(Name = "修改时间")]
        public DateTime? UpdateTime
        {
            get
            {
                return Owner.UpdateTime;
            }
            set
            {
                Owner.UpdateTime = value;
            }
        }
    }
}
