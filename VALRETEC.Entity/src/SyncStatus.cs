/*
 * Sync progress states held in one byte, None through Fail (0–4).
 */
namespace VALRETEC.Entity {
    /// <summary>
    /// 同步状态
    /// </summary>
    public enum SyncStatus : byte {
        None = 0,
        Wait = 1,
        Running = 2,
        Success = 3,
        Fail = 4
    }
}
