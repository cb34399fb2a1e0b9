/*
 * Declares IntuiKeyboard configuration section flags, overlay, stimulator and test pattern enums,
 * and a driver contract through which IntuiKeyboardMsg objects are received as events or responses
 * and sent out.
 */
namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Sections are single bits from 0x01 to 0x0100, so several can be OR-ed into one mask, e.g.
    /// Cameras | Monitors is 0x06.
    /// </summary>
    public enum IPMatrixConfigSectionType
    {
        DecoderGroup = 0x01,
        Cameras = 0x02,
        Monitors = 0x04,
        Salvos = 0x08,
        ConnectParams = 0x10,
        CameraPassword = 0x20,
        KeyboardPassword = 0x40,
        KeyboardTimeout = 0x80,
        CameraMapping = 0x0100
    }

    public enum OverlayModeType
    {
        None = 0,
        Text = 1,
        Banner = 2
    }

    public enum StimulatorMode
    {
        Salvo,
        RandomTest,
        RestrictedRandomTest,
        WellDefinedTest,
        PerformanceTest,
    }

    public enum TestPatternTypeEnum
    {
        CTQ,
        Random,
        WellDefined,
    }

    public interface IIntuiKeyboardDriver
    {
        void OnKeyboardEvent(IntuiKeyboardMsg msg);
        void OnResponse(IntuiKeyboardMsg msg);
        void SendMessage(IntuiKeyboardMsg msg);
        void UpdateKeyboardPassword();
        void UpdateKeyboardTimeout();
    }
}
