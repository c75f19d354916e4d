/*
 * Declares a member-less interface in the mineral database namespace.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase
{
    public interface IMineralDatabase
    {
    }
}
