namespace Rendario.Applications.NanoMineral.Database
{
    public interface IXRayDbContextFactory
    {
        /// <summary>
        /// Brings the X-ray database up to its latest format.
        /// </summary>
        void MigrateToLatest();
    }
}
