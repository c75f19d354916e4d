// Stand-in for the Nano.BasicTypes library, which cannot be had here: only the types this project names.
namespace Nano.BasicTypes.EdsCalibration
{
    public interface IEdsDetectorCalibration
    {
    }
}
