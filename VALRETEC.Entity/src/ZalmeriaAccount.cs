using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// View for Zalmeria. It has no service link, and its sender details are stored in Ext2 to
    /// Ext6.
    /// </summary>
    public class ZalmeriaAccount : BasicAccount
    {
        public ZalmeriaAccount() :
            this(new ThirdPartyAccount(ThirdPartyAccountType.Zalmeria))
        { }

        /// <summary>
        /// The base constructor rejects a null owner or a type other than Zalmeria.
        /// </summary>
        public ZalmeriaAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.Zalmeria)
        {
        }

        /// <summary>
        /// 客户编码
        /// 对应配置字段 Account
        /// </summary>
        public string CusCode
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
        /// 密钥  对应配置字段  SecretKey
        /// </summary>
        public string ApiKey
        {
            get
            {
                return Owner.SecretKey;
            }
            set
            {
                Owner.SecretKey = value;
            }
        }

        /// <summary>
        /// 款式
        /// </summary>
        public string Style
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
        /// 发件人
        /// </summary>
        public string Sender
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
        /// 发件地址
        /// </summary>
        public string SendAddress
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
        /// 发件电话
        /// </summary>
        public string SendPhone
        {
            get
            {
                return Owner.Ext4;
            }
            set
            {
                Owner.Ext4 = value;
            }
        }

        /// <summary>
        /// 发件邮件
        /// </summary>
        public string SendEmail
        {
            get
            {
                return Owner.Ext5;
            }
            set
            {
                Owner.Ext5 = value;
            }
        }
        /// <summary>
        /// 发件公司
        /// </summary>
        public string SendCompany
        {
            get
            {
                return Owner.Ext6;
            }
            set
            {
                Owner.Ext6 = value;
            }
        }

        /// <summary>
        /// 根据物流渠道获取
        /// </summary>
        public string Base_ChannelInfoID
        {
            get
            {
                return Owner.Ext7;
            }
            set
            {
                Owner.Ext7 = value;
            }
        }

        /// <summary>
        /// 订单状态（1：待处理中，2：拣货整理中，3：已发货，4：在线下单失败，5：已作废）
        /// </summary>
        public string OrderStatus
        {
            get
            {
                // The status code is kept as raw text; it is not checked against the listed values
                // 1 to 5.
                return Owner.Ext8;
            }
            set
            {
                Owner.Ext8 = value;
            }
        }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public string StorteID
        {
            get
            {
                return Owner.Ext9;
            }
            set
            {
                Owner.Ext9 = value;
            }
        }

        /// <summary>
        /// 包裹件数
        /// </summary>
        public string BILLQTY
        {
            get
            {
                // The package count is stored as a string and not parsed.
                return Owner.Ext10;
            }
            set
            {
                Owner.Ext10 = value;
            }
        }
    }
}
