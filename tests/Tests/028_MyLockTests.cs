/*
 * Checks that MyLock holds a monitor on its target only for its using block, probing from a second
 * thread because the owning thread could re-enter.
 */
using System.Threading;
using Xunit;

namespace Tests
{
    public class MyLockTests
    {
        [Fact]
        public void HoldsTheObjectUntilDisposed()
        {
            var target = new object();
            using (new MyLock(target))
            {
                Assert.False(TakenOnOtherThread(target));
            }
            Assert.True(TakenOnOtherThread(target));
        }

        /// <summary>
        /// TryEnter without a timeout returns at once, so the probe never blocks, and it exits
        /// again so the lock is not left held.
        /// </summary>
        private static bool TakenOnOtherThread(object target)
        {
            bool taken = false;
            var thread = new Thread(() =>
            {
                taken = Monitor.TryEnter(target);
                if (taken)
                    Monitor.Exit(target);
            });
            thread.Start();
            thread.Join();
            return taken;
        }
    }
}
