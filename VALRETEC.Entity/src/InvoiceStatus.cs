/*
 * Lists waybill states whose values count up from 0 in declaration order, so inserting a member
 * renumbers every later one. Each state carries the Display name that TrackInvoice.nstateStr
 * shows.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>单据状态</summary>
    public enum InvoiceStatus : byte
    {
        [Display(Name = "未发送")]
        Unsent = 0,
        [Display(Name = "已发送")]
        Sent,
        [Display(Name = "转运中")]
        Transit,
        [Display(Name = "到达")]
        Arrival,
        [Display(Name = "超时")]
        Timeout,
        [Display(Name = "扣关")]
        BuckleOff,
        [Display(Name = "地址错误")]
        AddressError,
        /// <summary>快件丢失</summary>
        [Display(Name = "快件丢失")]
        Lost,
        [Display(Name = "退件")]
        Return,
        [Display(Name = "其它异常")]
        Other,
        [Display(Name = "销毁")]
        Destroy
    }
}
