/*
 * Result sent back for an order or a query. The setters normalize what they keep: ID, ShippingWay
 * and TrackingNumber turn null, empty or whitespace input into null and otherwise trim it.
 * TrackingNumber is also upper-cased, and Weight never stores a number below zero. The remaining
 * properties hold whatever is assigned.
 */
using System;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex.Entity
{
    /// <summary>
    /// 返回物流结果
    /// </summary>
    [DataContract]
    public class LogisticsResult
    {
        /// <summary>
        /// 客户单号
        /// </summary>
        private string _id;
        
        /// <summary>
        /// A value of three spaces is stored as null, and " ab1 " as "ab1", with its case kept.
        /// </summary>
        [DataMember]
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _id = null;
                }
                else
                {
                    _id = value.Trim();
                }
            }
        }

        /// <summary>
        /// 物流渠道名称
        /// </summary>
        private string _shippingWay;
        
        [DataMember]
        public string ShippingWay
        {
            get
            {
                return _shippingWay;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _shippingWay = null;
                }
                else
                {
                    _shippingWay = value.Trim();
                }
            }
        }

        /// <summary>
        /// 物流单号
        /// </summary>
        private string _trackingNumber;
        
        /// <summary>
        /// Unlike ID, the kept value is also upper-cased, so " ab12 " reads back as "AB12".
        /// </summary>
        [DataMember]
        public string TrackingNumber
        {
            get
            {
                return _trackingNumber;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _trackingNumber = null;
                }
                else
                {
                    _trackingNumber = value.Trim().ToUpper();
                }
            }
        }

        /// <summary>
        /// 物流单号的RefID
        /// </summary>
        [DataMember]
        public string RefID { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        private double _weight;
        
        /// <summary>
        /// Negative assignments are clamped to zero, so -1.5 reads back as 0 while 0.25 stays 0.25.
        /// NaN is not below zero and is kept.
        /// </summary>
        [DataMember]
        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                if (value < 0)
                {
                    _weight = 0;
                }
                else
                {
                    _weight = value;
                }
            }
        }

        /// <summary>
        /// These post-account and paper fields are not normalized and keep nulls or padding as
        /// assigned.
        /// </summary>
        [DataMember]
        public string PostAccountId { get; set; }

        [DataMember]
        public string PostAccountName { get; set; }

        [DataMember]
        public string ReturnPostOffice { get; set; }

        [DataMember]
        public string PostAccountAddress { get; set; }

        [DataMember]
        public string PaperSize { get; set; }
    }
}
