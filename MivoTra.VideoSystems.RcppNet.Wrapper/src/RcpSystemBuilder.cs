/*
 * Gives callers a new RcpSystemImpl behind the IRcpSystem interface on each Build call.
 */
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class RcpSystemBuilder : IRcpSystemBuilder
    {
        public virtual IRcpSystem Build()
        {
            return new RcpSystemImpl();
        }
    }
}
