/*
 * System editions numbered from 1, so a zero value matches no named member.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 系统版本
    /// </summary>
    public enum SystemVersion {
        [Display( Name = "钮门" )]
        Galsalin = 1,
        [Display( Name = "速递" )]
        SuDi = 2
    }
}
