/*
 * Extension helpers for the entity enums: a flag test, an express check, the list of usable
 * channel types and text-to-submit-way parsing.
 */
using System;
using System.Collections.Generic;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public static class EnumExt
    {
        /// <summary>
        /// True only when every bit set in val is also set in source.
        /// </summary>
        public static bool BitCompare(this DHLParcelAddressKinds source, DHLParcelAddressKinds val)
        {
            return (source & val) == val;
        }

        /// <summary>
        /// Express means the underlying byte's tens digit is 2: 21 / 10 is 2, so true; 12 / 10 is
        /// 1, so false. A null value is false.
        /// </summary>
        public static bool IsExpress(this ChannelType? type)
        {
            return type.HasValue && (byte)type.Value / 10 == 2;
        }

        /// <summary>
        /// Lazily yields each declared ChannelType except None and PacketW, in Enum.GetValues
        /// order.
        /// </summary>
        public static IEnumerable<ChannelType> GetChannelTypes()
        {
            foreach (ChannelType type in Enum.GetValues(typeof(ChannelType)))
            {
                if (type != ChannelType.None && type != ChannelType.PacketW) yield return type;
            }
        }

        /// <summary>
        /// Exact, case-sensitive "Auto" and "Manual" map to Direct and Indirect. Any other text
        /// goes through ToEnum, and when that yields null the enum's default value is returned.
        /// </summary>
        public static ThirdPartySubmitWay GetSubmitWay(this string inputText)
        {
            switch (inputText)
            {
                case "Auto": return ThirdPartySubmitWay.Direct;
                case "Manual": return ThirdPartySubmitWay.Indirect;
                default: return inputText.ToEnum<ThirdPartySubmitWay>().GetValueOrDefault();
            }
        }
    }
}
