/*
 * Presents a ThirdPartyAccount record as a HeDa account by mapping the credentials to Account and
 * SecretKey and the settings to Ext1, Ext2, Ext3 and Ext20. Only SubmitWay does more than pass
 * values through: it keeps a typed column and a text copy in step.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 合大账号信息
    /// </summary>
    public class HeDaAccount : BasicAccount
    {
        /// <summary>
        /// A null owner throws when AccountType is read, before the base constructor runs.
        /// </summary>
        public HeDaAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        public HeDaAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.HeDa)) { }

        /// <summary>
        /// 用户名
        /// </summary>
        [Display(Name = "用户名")]
        public string UserName
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        [Display(Name = "密码")]
        public string PassWord
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// 服务器
        /// </summary>
        [Display(Name = "服务器")]
        public string ServerHost
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        /// <summary>
        /// 邮寄类型
        /// </summary>
        [Display(Name = "邮寄类型")]
        public string ShipType
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// 提交方式
        /// </summary>
        [Display(Name = "提交方式")]
        public ThirdPartySubmitWay SubmitWay
        {
            // Reads only the text copy in Ext3, so a value put into Owner.SubmitWay by other code
            // is not seen here.
            get { return Owner.Ext3.GetSubmitWay(); }
            set
            {
                // Sets the typed column first, then gives Ext3 the enum member's name as text,
                // which is the form the getter decodes.
                Owner.SubmitWay = value;
                Owner.Ext3 = value.ToString();
            }
        }

        /// <summary>
        /// 重量区间
        /// </summary>
        [Display(Name = "重量区间")]
        [DataType(DataType.MultilineText)]
        public string Weights
        {
            get { return Owner.Ext20; }
            set { Owner.Ext20 = value; }
        }
    }
}
