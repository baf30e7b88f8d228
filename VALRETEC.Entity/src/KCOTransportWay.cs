/*
 * Plain holder for a transport way: code, name, string flags, and a tracking-number regex with its
 * note.
 */
namespace VALRETEC.Entity
{
    public class KCOTransportWay
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Used { get; set; }
        public string AutoFetchTrackingNo { get; set; }
        public string TrackingNoRuleRegex { get; set; }
        public string TrackingNoRuleMemo { get; set; }
    }
}
