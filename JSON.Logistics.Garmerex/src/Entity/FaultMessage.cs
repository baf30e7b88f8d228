/*
 * Fault detail for the service operations: a message and a FaultType, both fixed at construction
 * because the setters are private. The one-argument constructor uses Normal, and Unlicensed is the
 * only negative value, -1.
 */
using System;
using System.Runtime.Serialization;

namespace JSON.Logistics.Garmerex.Entity
{
    [DataContract]
    public enum FaultType
    {
        [EnumMember]
        Normal = 0,
        [EnumMember]
        ThirdParty = 1,
        [EnumMember]
        Unlicensed = -1
    }

    [DataContract]
    public class FaultMessage
    {
        [DataMember]
        public string Message { get; private set; }

        [DataMember]
        public FaultType Type { get; private set; }

        public FaultMessage(string message) : this(message, FaultType.Normal) { }

        public FaultMessage(string message, FaultType type)
        {
            this.Message = message;
            this.Type = type;
        }
    }
}
