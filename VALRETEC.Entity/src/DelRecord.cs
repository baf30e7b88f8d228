/*
 * Holds an integer ID and an integer irid, with no behavior.
 */
namespace VALRETEC.Entity
{
    public class DelRecord
    {
        public int ID { get; set; }

        public int irid { get; set; }
    }
}
