/*
 * Kinds of Excel export column, each choosing its default format and alignment.
 */
namespace VALRETEC.BLL.Excel
{
    public enum ExcelColumnType
    {
        String = 0,
        Int = 1,
        Numeric = 2,
        DataTime = 3,
        Boolean = 4,
        Image = 5,
    }
}
