/*
 * Contract for reading an object's contents from an IRcpInputStream.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IUnmarshaller
    {
        void Unmarshal(IRcpInputStream stream);
    }
}
