/*
 * Declares an empty interface with no members.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions
{
    public interface ICompositionalRange
    {
    }
}
