/*
 * Maps an ILine account onto a ThirdPartyAccount record: user name, password and endpoint go to
 * Account, SecretKey and Ext1, routing settings to Ext2 through Ext6, and weight ranges to Ext20.
 * ChannelCode and Weights also copy their values into the record's own ChannelCode and Weights
 * properties, while their getters read only the Ext columns.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
	/// <summary>
	/// ILine账户
	/// </summary>
	public class ILineAccount : CashBasicAccount
	{
		public ILineAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

		/// <summary>
		/// A new account is built on the ILineTest type, and that type is what the base constructor
		/// receives.
		/// </summary>
		public ILineAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.ILineTest)) { }

		/// <summary>
		/// Account
		/// </summary>
		[Display(Name = "User Name")]
		public string UserName
		{
			get { return Owner.Account; }
			set { Owner.Account = value; }
		}

		[Display(Name = "Password")]
		public string Password
		{
			get { return Owner.SecretKey; }
			set { Owner.SecretKey = value; }
		}

		[Display(Name = "Endpoint")]
		public string Endpoint
		{
			get { return Owner.Ext1; }
			set { Owner.Ext1 = value; }
		}

		[Display(Name = "Client uid")]
		public string ClientUid
		{
			get { return Owner.Ext5; }
			set { Owner.Ext5 = value; }
		}

		/// <summary>
		/// 货物类型
		/// </summary>
		[Display(Name = "货物类型")]
		public string CargoType
		{
			get { return Owner.Ext2; }
			set { Owner.Ext2 = value; }
		}

		/// <summary>
		/// 线路渠道
		/// </summary>
		[Display(Name = "线路渠道")]
		public string ExpressModelCode
		{
			get { return Owner.Ext3; }
			set { Owner.Ext3 = value; }
		}

		/// <summary>
		/// 来源
		/// </summary>
		[Display(Name = "来源")]
		public string Source
		{
			get { return Owner.Ext4; }
			set { Owner.Ext4 = value; }
		}

		/// <summary>
		/// 渠道编码
		/// </summary>
		[Display(Name = "渠道编码")]
		public string ChannelCode
		{
			get { return Owner.Ext6; }
			// The chained assignment sets Owner.ChannelCode first, then stores the same value in
			// Ext6, which is the only place the getter reads.
			set { Owner.Ext6 = Owner.ChannelCode = value; }
		}

        /// <summary>
        /// 重量区间
        /// </summary>
        [Display(Name = "重量区间")]
        [DataType(DataType.MultilineText)]
        public string Weights
        {
            get { return Owner.Ext20; }
            // Sets Owner.Weights first, then Ext20; the getter returns Ext20 only.
            set { Owner.Ext20 = Owner.Weights = value; }
        }
    }
}
