/*
 * Describes one Excel import column by its title, an optional Filed value and a settable CellNum.
 */
namespace VALRETEC.Entity
{
    public class ExcelImportColumn
    {
        public ExcelImportColumn(string title, string filed)
        {
            Title = title;
            Filed = filed;
            // CellNum starts at -1 and keeps it until a caller assigns a value.
            CellNum = -1;
        }

        /// <summary>
        /// This overload leaves Filed null.
        /// </summary>
        public ExcelImportColumn(string title) : this(title, null) { }

        public string Filed { get; private set; }
        public string Title { get; private set; }
        public int CellNum { get; set; }
    }

}
