namespace VALRETEC.Entity
{
    /// <summary>
    /// 打印标签用的发件人
    /// </summary>
    public class PrintSender : ThirdPartySender
    {
    }
}
