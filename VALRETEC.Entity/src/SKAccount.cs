/*
 * Exposes a ThirdPartyAccount record of type SK as token, key, service address, route and
 * warehouse fields, stored in Account, SecretKey and Ext1 to Ext3. The constructor rejects any
 * owner whose AccountType is not SK, so every instance wraps an SK record. The parameterless
 * constructor builds such a record itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// SlowKarry账户
    /// </summary>
    public class SKAccount : CashBasicAccount
    {
        /// <summary>
        /// Token
        /// </summary>
        [Display(Name = "Token")]
        public string Token
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// Key
        /// </summary>
        [Display(Name = "Key")]
        public string SecretKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// 服务地址
        /// </summary>
        [Display(Name = "服务地址")]
        public string ServerUri
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        /// <summary>
        /// 具体路线
        /// </summary>
        [Display(Name = "具体路线")]
        public string ShippingCode
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// 仓库ID
        /// </summary>
        [Display(Name = "仓库ID")]
        public string WarehouseId
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        /// <summary>
        /// The base constructor runs before the type check, and a null owner throws while
        /// AccountType is read.
        /// </summary>
        public SKAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType)
        {
            if(owner.AccountType != ThirdPartyAccountType.SK)
            {
                // Thrown for any other type; for example, a record typed Shaoke cannot be wrapped
                // here.
                throw new ArgumentOutOfRangeException(nameof(owner));
            }
        }

        public SKAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.SK)) { }
    }
}
