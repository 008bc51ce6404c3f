/*
 * Async operation contract: a Completed event, an IsCompleted flag, Wait and Stop.
 */
namespace Yummy.Utils
{
    public interface IAsyncOperation
    {
        event EventHandler Completed;
        bool IsCompleted { get; }
        void Wait();
        void Stop();
    }
}
