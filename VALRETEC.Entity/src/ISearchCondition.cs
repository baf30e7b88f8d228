using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// UI客户搜索条件
    /// </summary>
    public interface ISearchCondition
    {
        /// <summary>获取查询开始日期</summary>
        DateTime StartDate { get; }

        /// <summary>获取查询结束日期</summary>
        DateTime? EndDate { get; }

        /// <summary>获取查询的客户编号</summary>
        int? CustomerID { get; }

        /// <summary>获取查询的渠道数组</summary>
        string[] Channels { get; }
    }
}
