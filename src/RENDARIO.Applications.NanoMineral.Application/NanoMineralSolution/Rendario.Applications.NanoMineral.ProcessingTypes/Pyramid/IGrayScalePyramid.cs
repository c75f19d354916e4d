/*
 * An empty interface that only fixes IPyramid's element type to double.
 */
namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IGrayScalePyramid : IPyramid<double>
    {
    }
}
