/*
 * Declares an empty interface in the measurements namespace.
 */
namespace RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults.Measurements
{
    public interface IMeasurementDataSource
    {
    }
}
