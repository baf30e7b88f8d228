/*
 * Reads every commission item row, with no filter and no order.
 */
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    public static class CommissionDAL
    {
        public static BiCommissionItem[] Query()
        {
            return DbHelper.Query<BiCommissionItem>("SELECT * FROM BiCommissionItem");
        }
    }
}
