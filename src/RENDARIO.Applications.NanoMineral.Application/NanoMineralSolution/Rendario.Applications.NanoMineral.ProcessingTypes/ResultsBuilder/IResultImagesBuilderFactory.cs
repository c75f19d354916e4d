/*
 * Creates a result images builder for one measurement from its data, mineral database, data
 * source, destination context, transaction, image size, images folder and progress display.
 */
namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IResultImagesBuilderFactory
    {
        /// <summary>
        /// The builder receives the caller's transaction and context rather than opening its own.
        /// </summary>
        IResultImagesBuilder Create(
            IMeasurementData measurementData,
            BasicTypes.MineralDatabase.IMineralDatabase mineralDatabase,
            RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults.Measurements.IMeasurementDataSource measurementDataSource,
            Database.IXRayDbContext destinationContext,
            System.Data.IDbTransaction externalTransaction,
            System.Drawing.Size imageSize,
            string imagesFolder,
            BasicTypes.IProgressDisplay progressDisplay);
    }
}
