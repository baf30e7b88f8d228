namespace VALRETEC.Entity
{
    /// <summary>
    /// 收货记录
    /// </summary>
    public class PickRecord
    {
        /// <summary>客户名称</summary>
        public string Ord_Client { get; set; }

        /// <summary>收货日期：2016-10-05</summary>
        public string Ord_Date { get; set; }

        /// <summary>提货员</summary>
        public string Ord_Driver { get; set; }

        /// <summary>分区文本</summary>
        public string Ord_Zone { get; set; }

        /// <summary>分区，不识别时为空</summary>
        public BiCustomerZone? Zone { get; set; }

        /// <summary>分区提成</summary>
        public decimal? ZoneCommission { get; set; }
    }
}
