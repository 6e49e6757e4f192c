/*
 * Lets an object take over the state of another object of type T.
 */
namespace Com.Torsatra.ServiceManager.Utils
{
    public interface ICopyState<in T>
    {
        void CopyState(T obj);
    }
}
