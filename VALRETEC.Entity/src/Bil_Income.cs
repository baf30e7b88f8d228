/*
 * Pairs a code with an amount for one payment-received record.
 */
namespace VALRETEC.Entity
{
    #region bil_income  虚拟回款记录类
    /// <summary>
    /// 虚拟回款记录类
    /// </summary>
    public class Bil_Income
    {
        public string fk_code { get; set; }

        public decimal ic_amount { get; set; }
    }
    #endregion


}
