/*
 * Exception that always carries the same Chinese message; its constructor takes no arguments.
 */
using System;

namespace JSON.Logistics.Garmerex.Entity
{
    public class InvalidTrackingNumberException : Exception
    {
        public InvalidTrackingNumberException()
            : base("没有找到一个有效的物流单号")
        {

        }
    }
}
