/*
 * Checks that XrayDbMigrationUx runs the migration once, off the calling thread, at the thread
 * priority passed to TryMigrate. The fake factory blocks until the test signals after TryMigrate
 * has returned its task.
 */
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.NanoMineral.Database;
using Xunit;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    public class XrayDbMigrationUxTests
    {
        private sealed class Factory : IXRayDbContextFactory
        {
            /// <summary>
            /// Set only after TryMigrate returns. If the migration ran synchronously inside
            /// TryMigrate, the wait would reach its 5-second timeout and RanBesideTheCaller would
            /// stay false.
            /// </summary>
            public readonly ManualResetEventSlim CallerGoesOn = new ManualResetEventSlim();
            public int Migrations;
            public bool RanBesideTheCaller;
            public ThreadPriority Priority;

            public void MigrateToLatest()
            {
                RanBesideTheCaller = CallerGoesOn.Wait(5000);
                Migrations++;
                // The priority is captured on the thread running the migration, so it reflects the
                // priority TryMigrate gave that thread.
                Priority = Thread.CurrentThread.Priority;
            }
        }

        [Fact]
        public async Task TryMigrateMigratesOnceOnAnotherThreadAtTheGivenPriority()
        {
            var factory = new Factory();
            using (var migration = new XrayDbMigrationUx(factory))
            {
                Task task = migration.TryMigrate(ThreadPriority.BelowNormal);
                factory.CallerGoesOn.Set();
                await task;
            }

            Assert.Equal(1, factory.Migrations);
            Assert.True(factory.RanBesideTheCaller);
            Assert.Equal(ThreadPriority.BelowNormal, factory.Priority);
        }
    }
}
