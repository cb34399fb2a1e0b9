/*
 * Stand-in for unmanaged.dll, the native host library that the viewer P/Invokes. It is outside
 * code and absent, so this plain replacement is built as libunmanaged.so on Linux, where Mono
 * finds it for "unmanaged.dll". It keeps no fixed answers where a setting or the machine gives
 * the value: the number of lines comes from MONITORWALL_LINES or else from the X display's
 * screens. The licence functions always refuse, and the notifications to the host go nowhere
 * because there is no host process here.
 */
#include <stdint.h>
#include <stdlib.h>
#include <dlfcn.h>

/* Monitors of the X display (Xinerama), else its screens; 0 without a display. */
static int count_screens(void)
{
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (!x11)
        return 0;
    void *(*open_display)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    int (*screen_count)(void *) = (int (*)(void *))dlsym(x11, "XScreenCount");
    int (*close_display)(void *) = (int (*)(void *))dlsym(x11, "XCloseDisplay");
    int (*x_free)(void *) = (int (*)(void *))dlsym(x11, "XFree");
    void *display = open_display ? open_display(NULL) : NULL;
    int count = 0;
    if (display) {
        void *xinerama = dlopen("libXinerama.so.1", RTLD_LAZY);
        if (xinerama) {
            int (*is_active)(void *) = (int (*)(void *))dlsym(xinerama, "XineramaIsActive");
            void *(*query_screens)(void *, int *) = (void *(*)(void *, int *))dlsym(xinerama, "XineramaQueryScreens");
            if (is_active && query_screens && is_active(display)) {
                void *screens = query_screens(display, &count);
                if (screens && x_free)
                    x_free(screens);
            }
        }
        if (count <= 0 && screen_count)
            count = screen_count(display);
        if (close_display)
            close_display(display);
    }
    return count;
}

/* A host drives at least one line. */
int getMaxNumSupportedLines(void)
{
    static int lines = 0;
    if (lines == 0) {
        const char *setting = getenv("MONITORWALL_LINES");
        int count = setting ? atoi(setting) : count_screens();
        lines = count > 0 ? count : 1;
    }
    return lines;
}

/* The host learns of tile status changes; there is no host to tell. */
void VideoOutputStatusChange(int screen, int tile, int status)
{
}

/* No alias table is held here, so a camera is known by its own index. */
uint16_t GetCameraAlias(uint16_t mwCameraIndex)
{
    return mwCameraIndex;
}

/* No video output capture encoder runs on this host. */
int getVocsInfo(int lineId, int encoderId, uint32_t *renderWidth, uint32_t *renderHeight,
                uint32_t *renderFrameRateFps, uint32_t *targetCaptureFrameRateFps,
                uint32_t *targetBitRateKBitps, uint32_t *targetGopLength, uint32_t *cutoutLeft,
                uint32_t *cutoutTop, uint32_t *cutoutWidth, uint32_t *cutoutHeight, uint32_t *width,
                uint32_t *height, uint32_t *captureFrameRateFps, uint32_t *captureTimeMs,
                uint32_t *encodingTimeMs, uint32_t *encapsulationTimeMs, uint32_t *transmissionTimeMs,
                uint32_t *waitingTimeMs, uint32_t *bitRateKBitps, uint32_t *gopLength,
                uint32_t *numActiveClients)
{
    return 0;
}

/* DXGI exists only on Windows: there is no adapter and no output to describe. */
int getDxgiAdapterDescription(uint32_t adapterIndex, void *description, uint64_t descriptionMaxLength,
                              uint32_t *vendorId, uint32_t *deviceId, uint32_t *subSysId,
                              uint32_t *revision, uint32_t *dedicatedVideoMemory,
                              uint32_t *dedicatedSystemMemory, uint32_t *sharedSystemMemory)
{
    return 0;
}

int getDxgiOutputDescription(uint32_t adapterIndex, uint32_t outputIndex, void *deviceName,
                             uint64_t deviceNameMaxLength, int *attachedToDesktop)
{
    return 0;
}

/* Transparent keyboard data is passed on to the host; there is no host to receive it. */
void fireTransparentDataReceived(const uint8_t *data, int length, uint16_t keyboardIndexOneBased)
{
}

/* Licensing: always refused, nothing is written (0 bytes). */
uint64_t getInstallationCode(const char *uuid, const char *serialNumber, void *installationCode,
                             uint64_t installationCodeMaxLength)
{
    return 0;
}

uint64_t getLicenseSections(const char *base64CryptLicenseData, const char *uuid,
                            const char *serialNumber, const char *lockCode, void *licenseSections,
                            uint64_t licenseSectionsMaxLength)
{
    return 0;
}
