using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 渠道设置
    /// </summary>
    public class BiChannelSetting : IBiChannelDiscount
    {
        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// 公式模式
        /// </summary>
        public BiFormulaMode FormulaMode { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? Discount { get; set; }

        /// <summary>
        /// 限制附加费
        /// </summary>
        public decimal? AddedBaseFreight { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string DiscountStr { get { return Helper.GetDiscountStr(Discount); } }

        /// <summary>
        /// 附加值1
        /// </summary>
        public decimal? AddedValueA { get; set; }
        /// <summary>
        /// 附加值2
        /// </summary>
        public decimal? AddedValueB { get; set; }
        /// <summary>
        /// 附加值3
        /// </summary>
        public decimal? AddedValueC { get; set; }
        /// <summary>
        /// 附加值4
        /// </summary>
        public decimal? AddedValueD { get; set; }
        /// <summary>
        /// 附加值5
        /// </summary>
        public decimal? AddedValueE { get; set; }

        /// <summary>
        /// 其他折扣集合
        /// </summary>
        public BiChannelDiscount[] MoreDiscounts { get; set; }

        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 计量折扣
        /// </summary>
        /// <param name="cost">计量</param>
        /// <param name="weight">重量</param>
        public decimal? CalcDiscount(decimal cost, decimal weight)
        {
            // Unlike BiChannelDiscount, the added values here are always flat amounts; weight is
            // not used. Null Discount gives null.
            if (Discount.HasValue)
            {
                // Example: cost 100, Discount 0.9, A = 3, C = 2 gives 90 + 3 + 2 = 95.
                var baseValue = cost * Discount.Value;
                var adds = new[] { AddedValueA, AddedValueB, AddedValueC, AddedValueD, AddedValueE };
                for (var i = 0; i < adds.Length; i++)
                {
                    if (adds[i].HasValue)
                        baseValue += adds[i].Value;
                }
                return baseValue;
            }
            return null;
        }
    }
}
