/*
 * Links one customer ID to one channel type.
 */
namespace VALRETEC.Entity
{
    public class CustomerGroupRelation
    {
        public ChannelType ChannelType { get; set; }

        public int CustomerID { get; set; }
    }
}
