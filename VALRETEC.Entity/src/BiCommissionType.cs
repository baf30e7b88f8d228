using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary> 佣金方式 </summary>
    public enum BiCommissionType : byte
    {
        /// <summary> 录单件数 </summary>
        [Display(Name = "录单件数")]
        InputPoll = 1,
        /// <summary> 录单重量 </summary>
        [Display(Name = "录单重量")]
        InputWeight = 2,
        /// <summary> 发送件数 </summary>
        [Display(Name = "发送件数")]
        SendPoll = 3,
        /// <summary> 发送重量 </summary>
        [Display(Name = "发送重量")]
        SendWeight = 4,
        /// <summary> 收货重量 </summary>
        [Display(Name = "收货重量")]
        PickWeight = 10,
        /// <summary> 收货区 A </summary>
        [Display(Name = "收货区域A")]
        PickZoneA = 20,
        /// <summary> 收货区 B </summary>
        [Display(Name = "收货区域B")]
        PickZoneB = 21,
        /// <summary> 收货区 C </summary>
        [Display(Name = "收货区域C")]
        PickZoneC = 22,
        /// <summary> 收货区 D </summary>
        [Display(Name = "收货区域D")]
        PickZoneD = 23
    }
}
