namespace VALRETEC {
    /// <summary>
    /// Sorting partitions of Hong Kong post (HongKongPartition.xml), keyed by country code or by Chinese country name.
    /// </summary>
    public static class HongkongHelper {
        public static string GetHongKongPartition(string country, string countryCn) {
            return MapHelper.GetXmlMapValue("HongKongPartition.xml", country)
                ?? MapHelper.GetXmlMapValue("HongKongPartition.xml", countryCn);
        }
    }
}
