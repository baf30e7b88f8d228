namespace VALRETEC.Entity
{
    /// <summary>
    /// 第三方返回的发件人
    /// </summary>
    public class ThirdPartySender
    {
        /// <summary>姓名</summary>
        public string Name { get; set; }

        /// <summary>地区</summary>
        public string Area { get; set; }

        /// <summary>国家</summary>
        public string Country { get; set; }

        /// <summary>手机</summary>
        public string Mobile { get; set; }

        /// <summary>电话</summary>
        public string Tel { get; set; }

        /// <summary>邮编</summary>
        public string Postcode { get; set; }

        /// <summary>街道地址</summary>
        public string Street { get; set; }
    }
}
