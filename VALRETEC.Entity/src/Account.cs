/*
 * Plain data record for an account: identity, address data, a usage value, an enabled flag and
 * create/update times, plus a composed display text. ToString returns that same text, so any place
 * that renders the object as a string shows the combined kind, name and key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace VALRETEC.Entity
{
    public class Account
    {
        public int Id { get; set; }

        /// <summary>
        /// 用于表示账号的唯一值。
        /// </summary>
        public string Key { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        public string ReturnPostOffice { get; set; }

        public int UseRatio { get; set; }

        /// <summary>
        /// 对齐cems上接口对象的描述信息，格式为type&lt;Json&gt;
        /// </summary>
        public string CemsKind { get; set; }

        /// <summary>
        /// 国家编码用','来区分开。
        /// </summary>
        public string UnsupportedCountries { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                // string.Format turns null parts into empty text; e.g. CemsKind "A", Name "B", Key
                // "k1" give "A-B(k1)".
                return string.Format("{0}-{1}({2})", CemsKind, Name, Key);
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
