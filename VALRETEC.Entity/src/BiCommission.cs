/*
 * Keeps commission rates keyed by BiCommissionType in one dictionary, AllItems, which is filled
 * from the items at construction. Each typed property reads its own key, giving 0 when the key is
 * absent, and writes back by adding or replacing the entry. GetZone picks the pick-up rate for a
 * customer zone through those properties. All views therefore share the same dictionary.
 */
using System;
using System.Collections.Generic;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 提成明细
    /// </summary>
    public class BiCommission
    {
        /// <summary>
        /// Each item's Type becomes a key. Two items with the same Type make Dictionary.Add throw,
        /// and a null array fails in the foreach.
        /// </summary>
        public BiCommission(BiCommissionItem[] items)
        {
            AllItems = new Dictionary<BiCommissionType, decimal>();
            foreach (var item in items)
            {
                AllItems.Add(item.Type, item.Rate);
            }
        }

        /// <summary>
        /// 录单票量提成金额
        /// </summary>
        public decimal InputPoll
        {
            get
            {
                decimal rate;
                // A missing entry reads as 0, so callers cannot tell an unset rate from a zero
                // rate.
                if (!AllItems.TryGetValue(BiCommissionType.InputPoll, out rate))
                    return 0;
                return rate;
            }
            // The indexer adds the key when it is absent and overwrites it otherwise, unlike Add
            // in the constructor.
            set { AllItems[BiCommissionType.InputPoll] = value; }
        }

        /// <summary>
        /// 录单重量提成金额
        /// </summary>
        public decimal InputWeight
        {
            get
            {
                decimal rate;
                if (!AllItems.TryGetValue(BiCommissionType.InputWeight, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.InputWeight] = value; }
        }

        /// <summary>
        /// 已处理票量提成金额
        /// </summary>
        public decimal SendPoll
        {
            get
            {
                decimal rate;
                if (!AllItems.TryGetValue(BiCommissionType.SendPoll, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.SendPoll] = value; }
        }

        /// <summary>
        /// 已处理重量提成金额
        /// </summary>
        public decimal SendWeight
        {
            get
            {
                decimal rate;
                if (!AllItems.TryGetValue(BiCommissionType.SendWeight, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.SendWeight] = value; }
        }

        #region 提货

        /// <summary>
        /// 提货重量提成金额
        /// </summary>
        public decimal PickWeight
        {
            get
            {
                decimal rate;
                // The pick rates follow the same pattern: 0 when absent, add-or-replace on set.
                if (!AllItems.TryGetValue(BiCommissionType.PickWeight, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.PickWeight] = value; }
        }

        /// <summary>
        /// 提货提成金额(A类)
        /// </summary>
        public decimal PickZoneA
        {
            get
            {
                decimal rate;
                if (!AllItems.TryGetValue(BiCommissionType.PickZoneA, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.PickZoneA] = value; }
        }

        /// <summary>
        /// 提货提成金额(B类)
        /// </summary>
        public decimal PickZoneB
        {
            get
            {
                decimal rate;
                if (!AllItems.TryGetValue(BiCommissionType.PickZoneB, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.PickZoneB] = value; }
        }

        /// <summary>
        /// 提货提成金额(C类)
        /// </summary>
        public decimal PickZoneC
        {
            get
            {
                decimal rate;
                if (!AllItems.TryGetValue(BiCommissionType.PickZoneC, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.PickZoneC] = value; }
        }

        /// <summary>
        /// 提货提成金额(D类)
        /// </summary>
        public decimal PickZoneD
        {
            get
            {
                decimal rate;
                if (!AllItems.TryGetValue(BiCommissionType.PickZoneD, out rate))
                    return 0;
                return rate;
            }
            set { AllItems[BiCommissionType.PickZoneD] = value; }
        }

        /// <summary>
        /// 提货提提成
        /// </summary>
        public decimal? GetZone(BiCustomerZone zone)
        {
            // Zones A to D map to their pick rates and give 0, not null, when no rate was loaded.
            // Any other zone value gives null.
            switch (zone)
            {
                case BiCustomerZone.A:
                    return PickZoneA;
                case BiCustomerZone.B:
                    return PickZoneB;
                case BiCustomerZone.C:
                    return PickZoneC;
                case BiCustomerZone.D:
                    return PickZoneD;
                default:
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// The property is getter-only, but the dictionary itself is mutable, and changes made
        /// through it are seen by every typed property.
        /// </summary>
        public Dictionary<BiCommissionType, decimal> AllItems { get; }
    }
}
