/*
 * Extends Customer with a channel type, the ID and name of the sales person, and an optional
 * modify time.
 */
using System;

namespace VALRETEC.Entity
{
    public class CustomerSales : Customer
    {
        public ChannelType ChannelType { get; set; }

        public int SalesID { get; set; }

        public string SalesName { get; set; }

        public DateTime? ModifyTime { get; set; }
    }
}
