/*
 * Declares an empty interface with no members.
 */
namespace Rendario.Applications.NanoMineral.Utils
{
    public interface IWinFormColourTheme
    {
    }
}
