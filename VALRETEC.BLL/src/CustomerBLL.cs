/*
 * Looks up customer names by ID.
 */
using VALRETEC.DAL;

namespace VALRETEC.BLL
{
    public static class CustomerBLL
    {
        /// <summary>
        /// 根据客户ID获取客户名称，客户不存在时返回 false.
        /// </summary>
        public static bool TryCustomerName(int customerID, out string customerName)
        {
            // An unknown customer or a null name both give null and false.
            customerName = GarmerexRecordDAL.QueryCustomer(customerID)?.CustomerName;
            return customerName != null;
        }
    }
}
