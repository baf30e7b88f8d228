namespace VALRETEC.Entity
{
    /// <summary>
    /// 物流轨迹
    /// </summary>
    public class LogisticsTrack
    {
        /// <summary>错误信息，成功时为空</summary>
        public string msg { get; set; }

        /// <summary>原渠道</summary>
        public string oriChannel { get; set; }

        /// <summary>物流单号</summary>
        public string mailNo { get; set; }

        /// <summary>轨迹节点，按时间先后</summary>
        public TrackInfo[] tracks { get; set; }
    }
}
