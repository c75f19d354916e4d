/*
 * Runs the X-ray database migration to the latest schema on a thread-pool task. The migration runs
 * inside a ThreadPriorityIdle scope at the requested priority, which defaults to Lowest. Any
 * exception from MigrateToLatest surfaces through the returned Task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.NanoMineral.Database;
using Nano.Utils.Common.Disposable;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public class XrayDbMigrationUx : IDisposable
    {
        private readonly IXRayDbContextFactory _factory;

        public XrayDbMigrationUx(IXRayDbContextFactory factory)
        {
            _factory = factory;
        }

        public Task TryMigrate(ThreadPriority migrationThreadPriority = ThreadPriority.Lowest)
        {
            return Task.Run(() =>
            {
                using (new ThreadPriorityIdle(migrationThreadPriority))
                {
                    _factory.MigrateToLatest();
                }
            });
        }

        public void Dispose()
        {
        }
    }
}
