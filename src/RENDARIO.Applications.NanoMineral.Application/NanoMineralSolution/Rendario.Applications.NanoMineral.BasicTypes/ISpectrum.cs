/*
 * Exposes a spectrum's total counts and an optional live time value.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public interface ISpectrum
    {
        double TotalCounts { get; }
        double? LiveTime { get; }
    }
}
