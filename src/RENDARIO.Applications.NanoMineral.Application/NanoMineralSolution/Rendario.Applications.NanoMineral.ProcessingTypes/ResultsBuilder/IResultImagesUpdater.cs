namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// This interface is implemented by ResultImagesBuilder, SimpleResultImagesBuilder and MockResultImagesBuilder.
    /// </summary>
    public interface IResultImagesUpdater
    {
        void UpdateSpatialData(IClassifiedPoint classification);
        /// <summary>
        /// This method is called when all the classifies are finished.
        /// It's called from the same thread that we've just has classifications via the 'UpdateSpatialData'
        /// </summary>
        void ClassificationFinished();
    }
}
