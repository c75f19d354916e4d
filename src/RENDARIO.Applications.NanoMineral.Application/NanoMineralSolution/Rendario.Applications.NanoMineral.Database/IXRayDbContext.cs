/*
 * Declares an empty interface with no members.
 */
namespace Rendario.Applications.NanoMineral.Database
{
    public interface IXRayDbContext
    {
    }
}
