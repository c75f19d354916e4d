/*
 * Declares an empty class; it defines no fields or methods.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    public class Histogram
    {
    }
}
