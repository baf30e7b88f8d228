using System;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 第三方授权账号信息。
    /// </summary>
    public class ThirdPartyAccount
    {
        string[] _countries;
        string[] _postcodes;
        int[] _customerIDs;

        /// <summary>
        /// 标签纸张规格。
        /// </summary>
        public PaperSize PaperSize { get;set; } = PaperSize.L10x10;

        /// <summary>
        /// 收费时机。
        /// </summary>
        public ChargeStatus ChargeStatus { get; set; } = ChargeStatus.PreChargeAndCharge;

        /// <summary>
        /// 初始化 <c>ThirdPartyAccount</c> 类的新实例。
        /// </summary>
        public ThirdPartyAccount()
        {
            // New accounts start enabled; callers must turn IsEnabled off explicitly.
            IsEnabled = true;
            var now = DateTime.Now;
            // Priority is the creation date packed as yyyyMMdd, e.g. 2024-03-07 gives 20240307, so
            // newer accounts get larger numbers.
            Priority = now.Year * 10000 + now.Month * 100 + now.Day;
        }

        /// <summary>
        /// 初始化 <c>ThirdPartyAccount</c> 类的新实例。
        /// </summary>
        public ThirdPartyAccount(ThirdPartyAccountType accountType)
            : this()
        {
            AccountType = accountType;
        }

        /// <summary>
        /// 获取或设置编号。
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 获取或设置账号是否启用。
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// 获取或设置授权账号。
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 获取或设置授权账号密码。
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// 获取或设置附加信息1。
        /// </summary>
        public string Ext1 { get; set; }

        /// <summary>
        /// 获取或设置附加信息2。
        /// </summary>
        public string Ext2 { get; set; }

        /// <summary>
        /// 获取或设置附加信息3。
        /// </summary>
        public string Ext3 { get; set; }

        /// <summary>
        /// 获取或设置附加信息4。
        /// </summary>
        public string Ext4 { get; set; }

        /// <summary>
        /// 获取或设置附加信息5。
        /// </summary>
        public string Ext5 { get; set; }

        /// <summary>
        /// 获取或设置附加信息6。
        /// </summary>
        public string Ext6 { get; set; }

        /// <summary>
        /// 获取或设置附加信息7。
        /// </summary>
        public string Ext7 { get; set; }

        /// <summary>
        /// 获取或设置附加信息8。
        /// </summary>
        public string Ext8 { get; set; }

        /// <summary>
        /// 获取或设置附加信息9。
        /// </summary>
        public string Ext9 { get; set; }

        /// <summary>
        /// 获取或设置附加信息10。
        /// </summary>
        public string Ext10 { get; set; }

        /// <summary>
        /// 获取或设置附加信息11。
        /// </summary>
        public string Ext11 { get; set; }

        /// <summary>
        /// 获取或设置附加信息12。
        /// </summary>
        public string Ext12 { get; set; }

        /// <summary>
        /// 获取或设置附加信息13。
        /// </summary>
        public string Ext13 { get; set; }

        /// <summary>
        /// 获取或设置附加信息14。
        /// </summary>
        public string Ext14 { get; set; }

        /// <summary>
        /// 获取或设置附加信息15。
        /// </summary>
        public string Ext15 { get; set; }

        /// <summary>
        /// 获取或设置附加信息16。
        /// </summary>
        public string Ext16 { get; set; }

        /// <summary>
        /// 获取或设置附加信息17。
        /// </summary>
        public string Ext17 { get; set; }

        /// <summary>
        /// 获取或设置附加信息18。
        /// </summary>
        public string Ext18 { get; set; }

        /// <summary>
        /// 获取或设置附加信息19。
        /// </summary>
        public string Ext19 { get; set; }

        /// <summary>
        /// 获取或设置附加信息20。
        /// </summary>
        public string Ext20 { get; set; }

        /// <summary>
        /// 账号类型。
        /// </summary>
        public ThirdPartyAccountType AccountType { get; set; }

        /// <summary>
        /// 入仓方式。
        /// </summary>
        public ThirdPartySubmitWay SubmitWay { get; set; }

        /// <summary>
        /// 重量段(格式:"小于0.5G:0.48|大于0.5G:0.7")
        /// </summary>
        public string Weights { get; set; }

        /// <summary>
        /// 运单号获取方式
        /// </summary>
        public string LogisticsNoGetWay { get; set; }

        /// <summary>
        /// 渠道名
        /// </summary>
        public string ChannelCode { get; set; }


        /// <summary>
        /// cems路单类型
        /// </summary>
        public string CemsKind { get; set; }

        /// <summary>
        /// 限制的目的国家集合，多个值用逗号隔开。
        /// </summary>
        public string Countries
        {
            // The getter joins with a full-width comma, not the ASCII comma used by CustomerIDs;
            // code that splits this output must accept that separator.
            get { return _countries?.Length > 0 ? string.Join("，", _countries) : null; }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _countries = null;
                    return;
                }
                // Countries are stored upper-cased so IsMatch can compare against an upper-cased
                // destination; so are postcodes below.
                _countries = value.ToUpper().SplitToArray();
            }
        }

        /// <summary>
        /// 限制的目的邮编集合，多个值用逗号隔开。
        /// </summary>
        public string Postcodes
        {
            get { return _postcodes?.Length > 0 ? string.Join("，", _postcodes) : null; }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _postcodes = null;
                    return;
                }
                _postcodes = value.ToUpper().SplitToArray();
            }
        }

        /// <summary>
        /// 允许的尺寸 长*宽*高
        /// </summary>
        public string Dimensions { get; set; }



        /// <summary>
        /// 订单最小重量。
        /// </summary>
        public int? MinWeight { get; set; }

        /// <summary>
        /// 订单最大重量。
        /// </summary>
        public int? MaxWeight { get; set; }

        /// <summary>
        /// 获取重量范围描述。
        /// </summary>
        public string WeightRange
        {
            get
            {
                var text = "";
                // Builds text such as "0 ≤ 包裹重量 ≤ 30"; a missing bound is simply left out.
                if (MinWeight.HasValue) text += MinWeight + " ≤ ";
                text += "包裹重量";
                if (MaxWeight.HasValue) text += " ≤ " + MaxWeight;
                return text;
            }
        }

        /// <summary>
        /// 允许的包邮客户编号集合，多个值用逗号隔开。
        /// </summary>
        public string CustomerIDs
        {
            get { return _customerIDs?.Length > 0 ? string.Join(",", _customerIDs) : null; }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _customerIDs = null;
                    return;
                }
                // Null from SplitToInt32 leaves _customerIDs null, which IsMatch treats as no
                // customer restriction.
                _customerIDs = value.SplitToInt32()?.ToArray();
            }
        }

        /// <summary>
        /// 判断是否符合条件。
        /// </summary>
        public virtual bool IsMatch(ThirdPartyCondition condition)
        {
            // Bounds are inclusive: a weight equal to MinWeight or MaxWeight still matches.
            if (MinWeight != null && condition.Weight < MinWeight) return false;
            if (MaxWeight != null && condition.Weight > MaxWeight) return false;
            // Null country or postcode becomes an empty string, which fails any non-empty country
            // or postcode list.
            var country = (condition.Country ?? "").Trim().ToUpper();
            var postcode = (condition.Postcode ?? "").Trim().ToUpper();
            if (_countries?.Length > 0)
            {
                if (!_countries.Contains(country)) return false;
            }
            if (_postcodes?.Length > 0)
            {
                // 美国特殊规则。
                if (postcode.Length > 5 && country == "US") postcode = postcode.Substring(0, 5);
                if (!_postcodes.Contains(postcode)) return false;
            }
            if (_customerIDs?.Length > 0)
            {
                // When a customer list is set, an unlisted customer fails; the dimension check below
                // still applies to a listed one.
                if (!_customerIDs.Contains(condition.CustomerID)) return false;
            }
            //是否符合要求的尺寸
            if (!string.IsNullOrWhiteSpace(Dimensions) && (condition.Length > 0 || condition.Width > 0 || condition.Height > 0))
            {
                // SortAndAssign runs before the comparison and may change the condition object the
                // caller passed in.
                condition.SortAndAssign();
                // Dimensions must hold three integers separated by '*'; fewer parts or non-numeric
                // text throws instead of returning false.
                var dimensionLimits = Dimensions.Split('*').Select(x => Convert.ToInt32(x)).ToArray();
                // Limits are exclusive: a side equal to the limit fails. A zero limit or zero side
                // skips that axis.
                if (condition.Length > 0 && dimensionLimits[0] > 0 && condition.Length >= dimensionLimits[0]) return false;
                if (condition.Width > 0 && dimensionLimits[1] > 0 && condition.Width >= dimensionLimits[1]) return false;
                if (condition.Height > 0 && dimensionLimits[2] > 0 && condition.Height >= dimensionLimits[2]) return false;
            }
            return true;
        }

        /// <summary>
        /// 获取走货优先级（三方账号尽量选择业务日期最近的账号）。
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// 获取第一次更新时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }
    }
}
