/*
 * Sends any updates still held by a queue on to its pyramid.
 */
namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IUpdateQueue
    {
        void Flush();
    }
}
