/*
 * Pairs a channel's BiChannelSetting with its freight formulas, rejecting a null setting and
 * exposing the formulas read-only.
 */
using System;
using System.Collections.ObjectModel;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 渠道公式
    /// </summary>
    public class BiChannelFormula
    {
        /// <summary>
        /// 属性
        /// </summary>
        public BiChannelSetting Setting { get; private set; }

        /// <summary>
        /// 渠道公式
        /// </summary>
        public ReadOnlyCollection<BiFreightFormula> Formulas { get; private set; }

        /// <summary>
        /// 渠道公式
        /// </summary>
        public BiChannelFormula(BiChannelSetting setting, BiFreightFormula[] formulas)
        {
            if (setting == null)
                throw new ArgumentNullException(nameof(setting));
            Setting = setting;
            // A null or empty array leaves Formulas null rather than empty, so readers must check
            // for null. Otherwise the collection wraps the caller's array, so later writes to that
            // array show through.
            if (formulas == null || formulas.Length == 0)
            {
                Formulas = null;
                return;
            }
            Formulas = new ReadOnlyCollection<BiFreightFormula>(formulas);
        }
    }
}
