/*
 * Records an order created for a customer, with its source, a return target and the creation time.
 */
using System;

namespace VALRETEC.Entity
{
    public class CreateOrderRecord
    {
        public String ID { get; set; }
        public int CustomerID { get; set; }

        public string Source { get; set; }

        public string ReturnTo { get; set; }

        public DateTime CreateTime { get; set; }

    }
}
