using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 华磊。标签按单号保存。
    /// </summary>
    public static class HuaLeiHelper
    {
        /// <summary>
        /// LabelSize is passed as the paper size and also stored as its own entry, so the result
        /// gets it under both names. CustomerUserId is sent as the key.
        /// </summary>
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.HuaLei, o => new HuaLeiAccount(o),
            a => new CarrierAccount(a.ServiceUri, a.CustomerId, a.CustomerUserId, a.LabelSize) { { ExtDataNames.LabelSize, a.LabelSize } });

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
