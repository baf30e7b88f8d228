/*
 * A named customer group tied to one channel type.
 */
using System;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public class CustomerGroup
    {
        public int GroupID { get; set; }

        public string GroupName { get; set; }

        public ChannelType ChannelType { get; set; }

        /// <summary>
        /// ChannelTypeStr goes through GetDisplayName, while ToString prints the enum member's own
        /// name after the group name.
        /// </summary>
        public string ChannelTypeStr { get { return ChannelType.GetDisplayName(); } }

        public DateTime? UpdateTime { get; set; }

        public override string ToString()
        {
            return string.Format("{0} - {1}", GroupName, ChannelType);
        }
    }
}
