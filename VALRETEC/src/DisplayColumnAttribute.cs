using System;
using System.Reflection;

namespace VALRETEC {
    /// <summary>
    /// Marks a property shown as a column; <c>GlobalHelper.GetDisplayColumns</c> fills in the property it stands on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayColumnAttribute : Attribute {
        public PropertyInfo Property { get; set; }

        public string DataFeild { get; set; }
    }
}
