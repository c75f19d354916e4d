/*
 * Holds a single concentration value, set once in the constructor and read-only afterwards.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions
{
    public class CompositionResult
    {
        public CompositionResult(double concentration)
        {
            Concentration = concentration;
        }

        public double Concentration { get; }
    }
}
