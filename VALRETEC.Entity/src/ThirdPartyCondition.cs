/*
 * Gathers a shipment's channel, destination, weight, customer and box sides as the condition for
 * choosing a third-party account.
 */
using System.Linq;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 选择第三方账号的条件
    /// </summary>
    public class ThirdPartyCondition
    {
        public ThirdPartyCondition()
        {
        }

        /// <summary>
        /// Leaves Length, Width and Height at 0; they are set afterwards, and SortAndAssign puts
        /// them in order.
        /// </summary>
        public ThirdPartyCondition(string channel, string country, string postcode, decimal weight, int customerID)
        {
            Channel = channel;
            Country = country;
            Postcode = postcode;
            Weight = weight;
            CustomerID = customerID;
        }

        /// <summary>渠道</summary>
        public string Channel { get; set; }

        /// <summary>目的国家</summary>
        public string Country { get; set; }

        /// <summary>目的邮编</summary>
        public string Postcode { get; set; }

        /// <summary>重量</summary>
        public decimal Weight { get; set; }

        /// <summary>客户编号</summary>
        public int CustomerID { get; set; }

        /// <summary>长</summary>
        public int Length { get; set; }

        /// <summary>宽</summary>
        public int Width { get; set; }

        /// <summary>高</summary>
        public int Height { get; set; }

        /// <summary>
        /// 把三边从大到小重新赋给长、宽、高。
        /// </summary>
        public void SortAndAssign()
        {
            // Sorting makes Length the longest side whatever order the sides came in: 10, 30, 20
            // become 30, 20, 10, and equal sides stay equal.
            var sides = new[] { Length, Width, Height }.OrderByDescending(s => s).ToArray();
            Length = sides[0];
            Width = sides[1];
            Height = sides[2];
        }
    }
}
