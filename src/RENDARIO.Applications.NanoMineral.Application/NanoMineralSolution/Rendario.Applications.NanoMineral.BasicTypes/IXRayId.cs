/*
 * An empty interface declaration with no members.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public interface IXRayId
    {
    }
}
