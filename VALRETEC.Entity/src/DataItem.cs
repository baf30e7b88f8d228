/*
 * An immutable name/value pair: the constructor sets both values once, and the setters are
 * private.
 */
namespace VALRETEC.Entity
{
    public class DataItem
    {
        public DataItem(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
        public string Name { get; private set; }
        public string Value { get; private set; }
    }
}
