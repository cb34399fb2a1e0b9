/*
 * Settable fields of a device detection reply. It inherits IUnmarshaller, so it can be read from
 * an IRcpInputStream, and INetworkScanner.getDeviceDetails returns it.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IAutoDetectResponse : IUnmarshaller
    {
        uint magic { get; set; }
        uint seq { get; set; }
        byte hw1 { get; set; }
        byte hw2 { get; set; }
        byte hw3 { get; set; }
        byte hw4 { get; set; }
        byte hw5 { get; set; }
        byte hw6 { get; set; }
        byte version { get; set; }
        byte hardwareType { get; set; }
        /// <summary>
        /// ip, subnet and gateway are 32-bit uints, unlike the IPAddress values setIpAddress takes.
        /// </summary>
        uint ip { get; set; }
        uint subnet { get; set; }
        uint gateway { get; set; }
        byte flavor { get; set; }
        byte connections { get; set; }
        byte reserved1 { get; set; }
        byte reserved2 { get; set; }
    }
}
