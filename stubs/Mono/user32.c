/*
 * Stand-in for user32.dll, built as libuser32.so on Linux, where Mono finds it for "user32" and
 * "user32.dll" (there is no such library there). It holds the Win32 calls that the viewer makes
 * on its start and redraw paths. A screen's display mode is read from the X display (libX11,
 * libXinerama and libXrandr, loaded when called): the size of the screen (Mono's "Display <n>"
 * is Xinerama monitor n, else X screen n), the bits per pixel of its depth, its RandR rotation
 * and refresh rate; an X server that reports no rate (Xvfb) counts as 60 Hz. That mode is the
 * only one enumerated, and a change to it succeeds; any other mode is refused as Win32 refuses a
 * mode that the display does not offer, so no X screen is changed. No display device can be
 * enumerated, and no Win32 window exists to receive a message (the windows are Mono's X11
 * windows).
 */
#include <stdlib.h>
#include <string.h>
#include <dlfcn.h>

/* The DEVMODEA fields up to dmDisplayFrequency, in the display layout that the viewer declares. */
typedef struct {
    char dmDeviceName[32];
    unsigned short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    unsigned int dmFields;
    int dmPositionX, dmPositionY;
    unsigned int dmDisplayOrientation, dmDisplayFixedOutput;
    short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    unsigned short dmLogPixels;
    unsigned int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
} DEVMODEA;

#define DM_DISPLAYORIENTATION 0x00000080
#define DM_BITSPERPEL 0x00040000
#define DM_PELSWIDTH 0x00080000
#define DM_PELSHEIGHT 0x00100000
#define DM_DISPLAYFREQUENCY 0x00400000

typedef struct { int depth, bits_per_pixel, scanline_pad; } XPixmapFormatValues;
typedef struct { int screen_number; short x_org, y_org, width, height; } XineramaScreenInfo;

/* Fills the current mode of the named screen (NULL: the first); FALSE when there is no such screen. */
static int current_mode(const char *deviceName, DEVMODEA *mode)
{
    const char *digits = deviceName ? deviceName + strcspn(deviceName, "0123456789") : "0";
    int n = atoi(digits), screen = n, count = 0, found = 0;
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    /* One connection stays open: an X server without clients resets and refuses connections meanwhile. */
    static void *display = NULL;
    if (!display && x11)
        display = ((void *(*)(const char *))dlsym(x11, "XOpenDisplay"))(NULL);
    if (!display || !*digits)
        return 0;
    void *xinerama = dlopen("libXinerama.so.1", RTLD_LAZY);
    if (xinerama && ((int (*)(void *))dlsym(xinerama, "XineramaIsActive"))(display)) {
        XineramaScreenInfo *monitors = ((XineramaScreenInfo *(*)(void *, int *))dlsym(xinerama, "XineramaQueryScreens"))(display, &count);
        if ((found = n < count)) {
            mode->dmPelsWidth = monitors[n].width;
            mode->dmPelsHeight = monitors[n].height;
        }
        screen = 0;
        ((int (*)(void *))dlsym(x11, "XFree"))(monitors);
    } else if ((found = n < ((int (*)(void *))dlsym(x11, "XScreenCount"))(display))) {
        mode->dmPelsWidth = ((int (*)(void *, int))dlsym(x11, "XDisplayWidth"))(display, screen);
        mode->dmPelsHeight = ((int (*)(void *, int))dlsym(x11, "XDisplayHeight"))(display, screen);
    }
    if (found) {
        int depth = ((int (*)(void *, int))dlsym(x11, "XDefaultDepth"))(display, screen);
        XPixmapFormatValues *formats = ((XPixmapFormatValues *(*)(void *, int *))dlsym(x11, "XListPixmapFormats"))(display, &count);
        for (mode->dmBitsPerPel = depth; formats && count-- > 0; )
            if (formats[count].depth == depth)
                mode->dmBitsPerPel = formats[count].bits_per_pixel;
        ((int (*)(void *))dlsym(x11, "XFree"))(formats);

        /* RandR turns counter-clockwise (RR_Rotate_90 = 2), Win32 clockwise (DMDO_270 = 3). */
        unsigned short rotation = 1;
        mode->dmDisplayFrequency = 0;
        void *xrandr = dlopen("libXrandr.so.2", RTLD_LAZY);
        void *config = xrandr ? ((void *(*)(void *, unsigned long))dlsym(xrandr, "XRRGetScreenInfo"))(display, ((unsigned long (*)(void *, int))dlsym(x11, "XRootWindow"))(display, screen)) : NULL;
        if (config) {
            mode->dmDisplayFrequency = ((short (*)(void *))dlsym(xrandr, "XRRConfigCurrentRate"))(config);
            ((unsigned short (*)(void *, unsigned short *))dlsym(xrandr, "XRRConfigCurrentConfiguration"))(config, &rotation);
            ((void (*)(void *))dlsym(xrandr, "XRRFreeScreenConfigInfo"))(config);
        }
        mode->dmDisplayOrientation = rotation & 2 ? 3 : rotation & 4 ? 2 : rotation & 8 ? 1 : 0;
        if (mode->dmDisplayFrequency == 0)
            mode->dmDisplayFrequency = 60;
        mode->dmFields = DM_DISPLAYORIENTATION | DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT | DM_DISPLAYFREQUENCY;
    }
    return found;
}

/* FALSE: no display device at this index. */
int EnumDisplayDevices(const char *lpDevice, unsigned int iDevNum, void *lpDisplayDevice, unsigned int dwFlags)
{
    return 0;
}

/* The current mode for ENUM_CURRENT_SETTINGS (-1), ENUM_REGISTRY_SETTINGS (-2) and mode 0; FALSE
   past it. */
int EnumDisplaySettings(const char *deviceName, int modeNum, void *devMode)
{
    return modeNum <= 0 && current_mode(deviceName, devMode);
}

/* DISP_CHANGE_SUCCESSFUL for the screen's current mode (or none, which returns to it),
   DISP_CHANGE_BADMODE for a mode that differs in a field it sets, DISP_CHANGE_FAILED without
   such a screen. */
int ChangeDisplaySettingsEx(const char *lpszDeviceName, void *lpDevMode, void *hwnd, unsigned int dwflags, void *lParam)
{
    DEVMODEA current, *wanted = lpDevMode;
    if (!current_mode(lpszDeviceName, &current))
        return -1;
#define DIFFERS(flag, field) ((wanted->dmFields & (flag)) && wanted->field != current.field)
    if (wanted && (DIFFERS(DM_PELSWIDTH, dmPelsWidth) || DIFFERS(DM_PELSHEIGHT, dmPelsHeight) || DIFFERS(DM_BITSPERPEL, dmBitsPerPel)
                   || DIFFERS(DM_DISPLAYFREQUENCY, dmDisplayFrequency) || DIFFERS(DM_DISPLAYORIENTATION, dmDisplayOrientation)))
        return -2;
    return 0;
}

/* FALSE: no such window. */
int SendNotifyMessageA(int hwnd, int wMsg, int wParam, int lParam)
{
    return 0;
}

/* 0: no window processed the message. */
long SendMessageA(int hwnd, int wMsg, int wParam, int lParam)
{
    return 0;
}

long SendMessage(void *hWnd, int wMsg, void *wParam, void *lParam)
{
    return 0;
}
