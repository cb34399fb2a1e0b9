/*
 * Stand-in for user32.dll, built as libuser32.so on Linux, where Mono finds it for "user32" and
 * "user32.dll" (there is no such library there). It holds the Win32 calls that the viewer makes
 * on its start and redraw paths, each failing the way Win32 reports failure, so the viewer's own
 * failure paths run: no display device or display mode can be enumerated or changed, and no
 * Win32 window exists to receive a message (the windows are Mono's X11 windows).
 */

/* FALSE: no display device at this index. */
int EnumDisplayDevices(const char *lpDevice, unsigned int iDevNum, void *lpDisplayDevice, unsigned int dwFlags)
{
    return 0;
}

/* FALSE: no display mode can be read. */
int EnumDisplaySettings(const char *deviceName, int modeNum, void *devMode)
{
    return 0;
}

/* DISP_CHANGE_FAILED. */
int ChangeDisplaySettingsEx(const char *lpszDeviceName, void *lpDevMode, void *hwnd, unsigned int dwflags, void *lParam)
{
    return -1;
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
