/*
 * Presents a CrossBorder-type ThirdPartyAccount row under carrier names: AppToken is the Account
 * column, ServiceUri, ShipWayCode and CustomsType are Ext1 to Ext3, and the label paper is Ext20.
 * All values are the row's raw strings, and nothing here converts or validates them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 新邦
    /// 账户
    /// 在数据库中存储在
    /// ThirdPartyAccount  SecretKey is null  所以需要修改此字段算法
    /// </summary>
    public class CrossBorderAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.CrossBorder;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public CrossBorderAccount() :
              base(new ThirdPartyAccount(ThirdPartyAccountType.CrossBorder),
                  ThirdPartyAccountType.CrossBorder)
        { }

        /// <summary>
        /// The base constructor throws ArgumentNullException for a null owner and
        /// ArgumentOutOfRangeException for any type other than CrossBorder.
        /// </summary>
        public CrossBorderAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.CrossBorder)
        {
            if (owner.AccountType != ThirdPartyAccountType.CrossBorder)
            {
                throw new ArgumentOutOfRangeException("AccountType");
            }
        }



        /// <summary>
        /// 用户校验码
        /// 对应配置字段 Account
        /// </summary>
        public string AppToken
        {
            get
            {
                return Owner.Account;
            }
            set
            {
                Owner.Account = value;
            }
        }

        /// <summary>
        /// 服务链接
        /// 对应配置字段 Ext1
        /// </summary>
        public string ServiceUri
        {
            get
            {
                return Owner.Ext1;
            }
            set
            {
                Owner.Ext1 = value;
            }
        }

        /// <summary>
        /// 运输方式编码
        /// 对应配置字段 Ext2
        /// </summary>
        public string ShipWayCode
        {
            get
            {
                return Owner.Ext2;
            }
            set
            {
                Owner.Ext2 = value;
            }
        }

        /// <summary>
        /// 通关类型编码
        /// </summary>
        public string CustomsType
        {
            get
            {
                return Owner.Ext3;
            }
            set
            {
                Owner.Ext3 = value;
            }
        }

        /// <summary>
        /// 标签纸张
        /// </summary>
        public string PaperSize
        {
            // This string PaperSize hides BasicAccount's enum PaperSize: through a
            // CrossBorderAccount reference it reads Ext20, while through a BasicAccount reference
            // the same name reads Owner.PaperSize.
            get
            {
                return Owner.Ext20;
            }
            set
            {
                Owner.Ext20 = value;
            }
        }
    }
}
