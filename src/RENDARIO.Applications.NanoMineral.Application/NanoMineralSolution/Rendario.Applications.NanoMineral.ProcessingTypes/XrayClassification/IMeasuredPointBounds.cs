/*
 * Pairs a measured point with its X-ray position and spectrum identity.
 */
using Rendario.Applications.NanoMineral.BasicTypes;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IMeasuredPointBounds
    {
        IXRayPosition PositionAndSpectrum { get; }
    }
}
