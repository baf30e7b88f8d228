/*
 * A task contract with a single Start call that returns a string result.
 */
namespace VALRETEC.BLL
{
    public interface ISyncTask
    {
        string Start();
    }
}
