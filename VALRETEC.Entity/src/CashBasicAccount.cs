/*
 * Exposes selected settings of a ThirdPartyAccount on an abstract account base. Each property
 * reads and writes the matching field on Owner, so this class keeps no state of its own and every
 * change lands on the shared owner.
 */
using VALRETEC.Utilities;
using System;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    public abstract class CashBasicAccount : BasicAccount {
        /// <summary>
        /// Every property below dereferences Owner, so Owner must be set before any of them is
        /// used.
        /// </summary>
        protected CashBasicAccount(ThirdPartyAccount owner, ThirdPartyAccountType accountType)
            : base(owner, accountType) {
        }

        [Display(Name = "渠道编码")]
        public string ChannelCode {
            get { return this.Owner.ChannelCode; }
            set { this.Owner.ChannelCode = value; }
        }

        [Display(Name = "转单号获取方式")]
        public string LogisticsNoGetWay {
            get { return this.Owner.LogisticsNoGetWay; }
            set { this.Owner.LogisticsNoGetWay = value; }
        }

        /// <summary>
        /// Parses the stored setting into integers. An empty result matches no customer, a lone 0
        /// matches every customer, and otherwise only listed IDs match; for example, a parsed list
        /// of [5, 7] gives true for 7 and false for 3.
        /// </summary>
        public bool IsLogisticsNoGetWay(int customerID) {
            int[] customerIDs = this.LogisticsNoGetWay.SplitToInt32().ToArray();
            if (customerIDs.Length == 0) {
                return false;
            }

            // The 0 wildcard counts only when it is the sole entry, so a list of [0, 5] falls
            // through to the plain membership check.
            if (customerIDs.Length == 1 && customerIDs[0] == 0) {
                return true;
            }

            return customerIDs.Contains(customerID);
        }

        [Display(Name = "重量区间")]
        [DataType(DataType.MultilineText)]
        public string Weights {
            get { return this.Owner.Weights; }
            set { this.Owner.Weights = value; }
        }

        [Display(Name = "提交方式")]
        public ThirdPartySubmitWay SubmitWay {
            get { return this.Owner.SubmitWay; }
            set { this.Owner.SubmitWay = value; }
        }
    }
}
