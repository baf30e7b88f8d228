/*
 * Maps CaiNiao settings onto the generic ThirdPartyAccount held as Owner. Each of its Account,
 * SecretKey and Ext1 to Ext15 slots gets exactly one named property with a display label. No value
 * is stored in this class: every getter and setter forwards to Owner. The slot number, not the
 * property name or declaration order, therefore decides where a value lives.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public class CaiNiaoAccount : CashBasicAccount
    {
        /// <summary>
        /// The account type is read from the owner itself, so a null owner throws a
        /// NullReferenceException before the base constructor runs.
        /// </summary>
        public CaiNiaoAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType)
        { }

        /// <summary>
        /// Chains to the owner constructor, so a new record comes out typed CaiNiao.
        /// </summary>
        public CaiNiaoAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.CaiNiao))
        { }

        /// <summary>
        /// The Display names supply the labels shown for each field in edit views.
        /// </summary>
        [Display(Name = "接口地址")]
        public string ServiceUri
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        [Display(Name = "PC编号")]
        public string PcAccount
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }
        [Display(Name = "密钥")]
        public string SecretKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }
        [Display(Name = "方案编号")]
        public string SolutionCode
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        [Display(Name = "创建接口代码")]
        public string CreateApiCode
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        /// <summary>
        /// Ext12 to Ext15 are declared between the other fields, so declaration order does not
        /// follow slot numbers.
        /// </summary>
        [Display(Name = "创建目的方编码")]
        public string CreateToCode
        {
            get { return Owner.Ext12; }
            set { Owner.Ext12 = value; }
        }

        [Display(Name = "面单接口代码")]
        public string CreateLabelCode
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }
        [Display(Name = "面单目的方编码")]
        public string LabelToCode
        {
            get { return Owner.Ext13; }
            set { Owner.Ext13 = value; }
        }
        [Display(Name = "面单类型")]
        public string LabelWayType
        {
            get { return Owner.Ext14; }
            set { Owner.Ext14 = value; }
        }
        [Display(Name = "交货地编号")]
        public string JiaoHuoCode
        {
            get { return Owner.Ext15; }
            set { Owner.Ext15 = value; }
        }

        /// <summary>
        /// Sender details use Ext3 and Ext6 to Ext11, with the phone in Ext11 after the zip code in
        /// Ext10.
        /// </summary>
        [Display(Name = "发货⼈邮箱")]
        public string SendEmail
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        [Display(Name = "发件人姓名")]
        public string SendName
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }

        }
        [Display(Name = "发件人手机号")]
        public string SendPhone
        {
            get { return Owner.Ext11; }
            set { Owner.Ext11 = value; }
        }

        [Display(Name = "发件省份")]
        public string SendProv
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        [Display(Name = "发件城市")]
        public string SendCity
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        [Display(Name = "发件地址")]
        public string SendAddress
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }
        [Display(Name = "发件邮编")]
        public string SendZipCode
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }

    }
}
