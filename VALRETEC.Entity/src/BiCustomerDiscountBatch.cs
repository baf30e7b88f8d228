using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 账户批量折扣（bi_customer_discount_batch）基类
    /// </summary>
    public class BiCustomerDiscountBatch
    {
        /// <summary>
        /// 业务员ID
        /// </summary>
        public int? SalesmanID { get; set; }

        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// 目的地
        /// </summary>
        public string CountryCn { get; set; }

        /// <summary>
        /// 最小重量
        /// </summary>
        public decimal? MinWeight { get; set; }

        /// <summary>
        /// 最大重量
        /// </summary>
        public decimal? MaxWeight { get; set; }

        /// <summary>
        /// 渠道类型
        /// </summary>
        public ChannelType ChannelType { get; set; } = ChannelType.Packet;
    }

    /// <summary>
    /// 账户批量折扣（bi_customer_discount_batch）添加
    /// </summary>
    public class BiCustomerDiscountBatchAdd : BiCustomerDiscountBatch
    {
        #region 基础折扣

        /// <summary>
        /// 基础折扣
        /// </summary>
        public decimal? BasicDiscount { get; set; }

        /// <summary>
        /// 基础折类别
        /// </summary>
        public BiDiscountUnit BasicDiscountUnit { get; set; }

        #endregion

        #region 其他折扣

        /// <summary>
        /// 其他折扣
        /// </summary>
        public decimal? OtherDiscount { get; set; }

        /// <summary>
        /// 其他折类别
        /// </summary>
        public BiDiscountUnit OtherDiscountUnit { get; set; }

        #endregion

        #region 加价

        /// <summary>
        /// 附加值A
        /// </summary>
        public decimal? AddedValueA { get; set; }

        /// <summary>
        /// 附加值A模式
        /// </summary>
        public AddedMode AddedModeA { get; set; }

        #endregion


        /// <summary>
        /// 优先级
        /// </summary>
        public int PriorityLevel { get; set; }

        /// <summary>
        /// 生效日期
        /// </summary>
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { get; set; }
    }

    /// <summary>
    /// 账户批量折扣（bi_customer_discount_batch）删除
    /// </summary>
    public class BiCustomerDiscountBatchDel : BiCustomerDiscountBatch
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public int? CustomerID { get; set; }

        /// <summary>
        /// 原基础折扣
        /// </summary>
        public decimal? OldBasicDiscount { get; set; }

        /// <summary>
        /// 原基础折扣类型
        /// </summary>
        public BiDiscountUnit OldBasicDiscountUnit { get; set; }

        /// <summary>
        /// 原其它折扣
        /// </summary>
        public decimal? OldOtherDiscount { get; set; }

        /// <summary>
        /// 原其它折扣类型
        /// </summary>
        public BiDiscountUnit OldOtherDiscountUnit { get; set; }
    }

    /// <summary>
    /// 账户批量折扣（bi_customer_discount_batch）修改
    /// </summary>
    public class BiCustomerDiscountBatchModify : BiCustomerDiscountBatchDel
    {
        /// <summary>
        /// 新基础折扣
        /// </summary>
        public decimal? NewBasicDiscount { get; set; }

        /// <summary>
        /// 新基础折扣类型
        /// </summary>
        public BiDiscountUnit NewBasicDiscountUnit { get; set; }

        /// <summary>
        /// 新其它折扣
        /// </summary>
        public decimal? NewOtherDiscount { get; set; }

        /// <summary>
        /// 新其它折扣类型
        /// </summary>
        public BiDiscountUnit NewOtherDiscountUnit { get; set; }

        /// <summary>
        /// 附加值A
        /// </summary>
        public decimal? AddedValueA { get; set; }

        /// <summary>
        /// 附加值A模式
        /// </summary>
        public AddedMode AddedModeA { get; set; }


        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { get; set; }
    }
}
