/*
 * User roles as bit flags packed in a byte. The eight named roles each own one bit, so roles
 * combine with |; for example, CustomerService | Finance = 6.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 用户角色
    /// </summary>
    [Flags]
    public enum UserRole : byte {
        None = 0,
        [Display( Name = "系统管理" )]
        SystemManage = 1,
        [Display( Name = "客服" )]
        CustomerService = 2,
        [Display( Name = "财务" )]
        Finance = 4,
        [Display( Name = "财务管理" )]
        FinanceManage = 8,
        [Display( Name = "业务员" )]
        Sales = 16,
        [Display( Name = "业务组长" )]
        SalesLeader = 32,
        [Display( Name = "业务助理" )]
        SalesAssistant = 64,
        [Display( Name = "客户" )]
        Customer = 128
    }
}
