/*
 * Checks that two guards built on the same GUID see each other. The first claims first-instance
 * status and the second doesn't. The second's arguments then arrive through the first's
 * NewInstanceDetected event.
 */
namespace Calranex.Tests
{
    using System;
    using System.Threading;
    using Xunit;

    public class SingleInstanceGuardTests
    {
        [Fact]
        public void SecondGuardIsNotFirstAndItsArgumentsReachTheFirst()
        {
            Guid appGuid = Guid.NewGuid();
            string[] received = null;
            var signalled = new ManualResetEventSlim();

            using (var first = new SingleInstanceGuard(appGuid))
            {
                Assert.True(first.RunForFirstInstance());
                // The handler is attached and raising is enabled before the second guard signals.
                // The handler sets a ManualResetEventSlim, which the test waits on for up to 10
                // seconds.
                first.NewInstanceDetected += (sender, e) =>
                {
                    received = e.GetCurrentCommandLineArgs();
                    signalled.Set();
                };
                first.EnableRaisingEvents();

                using (var second = new SingleInstanceGuard(appGuid))
                {
                    Assert.False(second.RunForFirstInstance());
                    second.SignalExistingInstance(new[] { "/product", "102" });
                }

                // Mutexes are owned by threads, so the test stays on its own thread and waits.
                Assert.True(signalled.Wait(10000));
                Assert.Equal(new[] { "/product", "102" }, received);
            }
        }
    }
}
