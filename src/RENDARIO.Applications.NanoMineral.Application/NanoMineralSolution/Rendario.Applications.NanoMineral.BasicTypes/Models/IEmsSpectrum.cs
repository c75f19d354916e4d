/*
 * Declares an empty interface with no members defined.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    public interface IEmsSpectrum
    {
    }
}
