/*
 * WCF service contract in which every operation declares FaultMessage as its fault. The first four
 * operations take a client id and account, plus the order, modification or number they work on.
 * LabelPrintMode is byte-backed, with Normal, Warehouse and WarehouseTemp as 0, 1 and 2, and ECCOO
 * is an alias equal to Normal.
 */
using System.ServiceModel;
using JSON.Logistics.Garmerex.Entity;

namespace JSON.Logistics.Garmerex
{
    [ServiceContract]
    public interface ILogisticsService
    {
        [OperationContract]
        [FaultContract(typeof(FaultMessage))]
        LogisticsResult CreateOrder(int clientId, string clientAccount, LogisticsOrder order);

        [OperationContract]
        [FaultContract(typeof(FaultMessage))]
        LogisticsResult ModifyOrder(int clientId, string clientAccount, LogisticsModifyOrder order);

        [OperationContract]
        [FaultContract(typeof(FaultMessage))]
        LogisticsResult GetLogisticsInfo(int clientId, string clientAccount, string number);

        [OperationContract]
        [FaultContract(typeof(FaultMessage))]
        bool Verify(int clientId, string clientAccount);

        /// <summary>
        /// Takes no client arguments, unlike the first four operations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultMessage))]
        string[] GetLogisticsWay();

        [OperationContract]
        [FaultContract(typeof(FaultMessage))]
        string[] GetLabelType();
    }

    /// <summary>
    /// 标签打印模式
    /// </summary>
    public enum LabelPrintMode : byte
    {
        /// <summary>
        /// 普通模式
        /// </summary>
        Normal,
        /// <summary>
        /// 内部使用
        /// </summary>
        Warehouse,
        /// <summary>
        /// 临时使用，不允许公开
        /// </summary>
        WarehouseTemp, ECCOO = Normal
    }
}
