/*
 * Presents an Elitb-type ThirdPartyAccount row under carrier names and uses nearly every generic
 * column: credentials in Account and SecretKey, service and routing settings in Ext1 to Ext9,
 * sender details in Ext10 to Ext19 and the label paper in Ext20. Numeric and flag values are kept
 * as text and converted on read. The submit way is written to two places, the SubmitWay column and
 * Ext4, and the getter reads only Ext4. Each slot's meaning exists only in this mapping, so moving
 * a property to another ExtN makes existing rows read back under the wrong name.
 */
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public class ElitbAccount : BasicAccount
    {
        /// <summary>
        /// Chains to the owner constructor, so the new Elitb row passes through the base null and
        /// type checks.
        /// </summary>
        public ElitbAccount() :
            this(new ThirdPartyAccount(ThirdPartyAccountType.Elitb))
        { }

        public ElitbAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.Elitb)
        {
        }

        /// <summary>
        /// 对应配置字段  Account
        /// </summary>
        public string AppID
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
        /// 对应配置字段  SecretKey
        /// </summary>
        public string AppSecret
        {
            get
            {
                // AppSecret sits in SecretKey, the same column other views use for their own
                // tokens or keys, so the column's meaning depends on the row's AccountType.
                return Owner.SecretKey;
            }
            set
            {
                Owner.SecretKey = value;
            }
        }
        /// <summary>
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
        /// 对应配置字段 Ext2
        /// </summary>
        public string RouteCode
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
        /// 对应配置字段 Ext3
        /// </summary>
        public string WarehouseName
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
        ///  对应配置字段 Ext4
        /// </summary>
        public ThirdPartySubmitWay SubmitWay
        {
            get
            {
                // The read side uses only Ext4, so a row whose SubmitWay column was changed
                // without going through this setter still reports the Ext4 value.
                return Owner.Ext4.GetSubmitWay();
            }
            set
            {
                // The column is written first and then Ext4 as the enum name, so both hold the
                // same choice after a set through this property.
                Owner.SubmitWay = value;
                Owner.Ext4 = value.ToString();
            }
        }

        /// <summary>
        ///  对应配置字段 Ext5
        /// </summary>
        public bool AutoSelectRoute
        {
            get
            {
                // Ext5 holds "True" or "False" when written by the setter; whenever ToBoolean
                // gives null, the flag reads as false.
                return Owner.Ext5.ToBoolean() ?? false;
            }
            set
            {
                Owner.Ext5 = value.ToString();
            }
        }

        /// <summary>
        /// 对应配置字段 Ext6
        /// </summary>
        public string Weights
        {
            get
            {
                // Weights is kept as free text with no parsing or validation in this view.
                return Owner.Ext6;
            }
            set
            {
                Owner.Ext6 = value;
            }
        }

        /// <summary>
        /// 对应配置字段 Ext7
        /// </summary>
        public int? EventCode80
        {
            get
            {
                // EventCode80 to EventCode82 share one pattern: an int written as digit text, e.g.
                // 3 as "3", a null clearing the slot, and ToInt32 converting back on read.
                return Owner.Ext7.ToInt32();
            }
            set
            {
                Owner.Ext7 = value?.ToString();
            }
        }

        /// <summary>
        /// 对应配置字段 Ext8
        /// </summary>
        public int? EventCode81
        {
            get
            {
                return Owner.Ext8.ToInt32();
            }
            set
            {
                Owner.Ext8 = value?.ToString();
            }
        }

        /// <summary>
        /// 对应配置字段 Ext9
        /// </summary>
        public int? EventCode82
        {
            get
            {
                return Owner.Ext9.ToInt32();
            }
            set
            {
                Owner.Ext9 = value?.ToString();
            }
        }
        /// <summary>
        /// 对应配置字段 Ext10
        /// </summary>
        public string ShipperCity
        {
            // Ext10 through Ext19 form the sender block; unlike the XMS and HuaLei views, the city
            // comes first here and the country code is in Ext12.
            get
            {
                return Owner.Ext10;
            }
            set
            {
                Owner.Ext10 = value;
            }
        }
        /// <summary>
        /// 对应配置字段 Ext11
        /// </summary>
        public string ShipperCompany
        {
            get
            {
                return Owner.Ext11;
            }
            set
            {
                Owner.Ext11 = value;
            }
        }
        /// <summary>
        /// 对应配置字段 Ext12
        /// </summary>
        public string ShipperCountryCode
        {
            get
            {
                return Owner.Ext12;
            }
            set
            {
                Owner.Ext12 = value;
            }
        }
        /// <summary>
        /// 对应配置字段 Ext13
        /// </summary>
        public string ShipperState
        {
            get
            {
                return Owner.Ext13;
            }
            set
            {
                Owner.Ext13 = value;
            }
        }
        /// <summary>
        /// 对应配置字段 Ext  14
        /// </summary>
        public string ShipperAddress
        {
            get
            {
                return Owner.Ext14;
            }
            set
            {
                Owner.Ext14 = value;
            }
        }
        /// <summary>
        /// 对应配置字段  Ext15
        /// </summary>
        public string ShipperDoorplate
        {
            get
            {
                return Owner.Ext15;
            }
            set
            {
                Owner.Ext15 = value;
            }
        }
        /// <summary>
        /// 对应配置字段  Ext16
        /// </summary>
        public string ShipperName
        {
            get
            {
                return Owner.Ext16;
            }
            set
            {
                Owner.Ext16 = value;
            }
        }
        /// <summary>
        /// 对应配置字段  Ext17
        /// </summary>
        public string ShipperMobile
        {
            get
            {
                return Owner.Ext17;
            }
            set
            {
                Owner.Ext17 = value;
            }
        }
        /// <summary>
        /// 对应配置字段  Ext18
        /// </summary>
        public string ShipperPostcode
        {
            get
            {
                return Owner.Ext18;
            }
            set
            {
                Owner.Ext18 = value;
            }
        }
        /// <summary>
        /// 对应配置字段  Ext19
        /// </summary>
        public string ShipperTelephone
        {
            get
            {
                return Owner.Ext19;
            }
            set
            {
                Owner.Ext19 = value;
            }
        }
        /// <summary>
        /// 对应配置字段 Ext20
        /// </summary>
        public string PaperSize
        {
            get
            {
                // Hides the base enum PaperSize with a string in Ext20; callers holding a
                // BasicAccount reference get Owner.PaperSize instead.
                return Owner.Ext20;
            }
            set
            {
                Owner.Ext20 = value;
            }
        }

    }
}
