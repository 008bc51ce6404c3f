/*
 * Exercises a cancellable background task, an asynchronous operation and the WaitHandle Wait
 * extension. Starting either one while it runs throws. Stop requests cancellation and returns only
 * after the work has completed. A set cancel handle makes Wait return false however long the
 * timeout.
 */
using Yummy.Threading;
using Yummy.Threading.Extensions;
using Yummy.Utils;

namespace Program.Tests;

public class BackgroundWorkTests
{
    class LoopUntilCancelled : YummyTask
    {
        public int Rounds;
        protected override void Routine()
        {
            // The 1 ms sleep keeps the loop from spinning, and Rounds shows that the routine ran
            // before Stop.
            while (!IsCancellationRequired)
            {
                Rounds++;
                Thread.Sleep(1);
            }
        }
    }

    class CancellableOperation : AsyncOperation
    {
        public bool Cancelled;
        /// <summary>
        /// Cancelled keeps what WaitOperationComplete returned; the test expects true once Stop is
        /// called within the 10 s limit.
        /// </summary>
        public void Run() => Start(() => Cancelled = WaitOperationComplete(10000, 10));
    }

    [Fact]
    public void TaskStartsWaitsAndStopsByCancellation()
    {
        var task = new LoopUntilCancelled();
        Assert.True(task.IsCompleted);
        task.Start();
        Assert.False(task.IsCompleted);
        Assert.False(task.Wait(50));
        Assert.Throws<InvalidOperationException>(task.Start);

        using var cancel = new ManualResetEvent(true);
        // The cancel handle is already set, so Wait returns false at once rather than after 1000
        // ms.
        Assert.False(task.Wait(cancel, 1000));

        task.Stop();
        Assert.True(task.IsCompleted);
        Assert.True(task.IsCancellationRequired);
        Assert.True(task.Wait(0));
        Assert.True(task.Rounds > 0);

        // A restart after Stop is allowed and clears the cancellation flag.
        task.Start();
        Assert.False(task.IsCancellationRequired);
        task.Stop();
        Assert.True(task.IsCompleted);
    }

    [Fact]
    public void OperationCompletesAfterIsCompletedAndStopsByCancellation()
    {
        var operation = new AsyncOperation();
        bool completedSeen = false;
        using var completed = new ManualResetEvent(false);
        // The handler records IsCompleted as seen from inside Completed, which the test requires
        // to be true already.
        operation.Completed += (_, _) => { completedSeen = operation.IsCompleted; completed.Set(); };
        using var release = new ManualResetEvent(false);
        operation.Start(() => release.WaitOne());
        Assert.False(operation.IsCompleted);
        Assert.Throws<InvalidOperationException>(() => operation.Start(() => { }));
        release.Set();
        Assert.True(completed.WaitOne(5000));
        Assert.True(completedSeen);

        var cancellable = new CancellableOperation();
        cancellable.Run();
        cancellable.Stop();
        Assert.True(cancellable.IsCompleted);
        Assert.True(cancellable.Cancelled);
    }

    [Fact]
    public void WaitIsTrueOnlyForTheHandle()
    {
        using var handle = new ManualResetEvent(false);
        using var cancel = new ManualResetEvent(false);
        Assert.False(handle.Wait(cancel, 10));
        cancel.Set();
        // Once cancel is set, Wait is false even with time left; only the handle itself gives
        // true, even with a zero timeout.
        Assert.False(handle.Wait(cancel, 1000));
        handle.Set();
        Assert.True(handle.Wait(cancel, 0));
    }
}
