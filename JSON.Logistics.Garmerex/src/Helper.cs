/*
 * Builds WCF faults that carry a FaultMessage holding the given text and fault type, and use the
 * same text as the fault reason.
 */
using System.ServiceModel;
using JSON.Logistics.Garmerex.Entity;

namespace JSON.Logistics.Garmerex
{
    public static class Helper
    {
        public static FaultException<FaultMessage> CreateException(string message)
        {
            // Normal is the fault type when none is given.
            return CreateException(message, FaultType.Normal);
        }

        public static FaultException<FaultMessage> CreateException(string message, FaultType type)
        {
            return new FaultException<FaultMessage>(new FaultMessage(message, type), message);
        }
    }
}
