/*
 * Stand-in for the Windows library user32.dll, for running ClickMeasure under Mono on X11.
 * It is not that library: it holds only mouse_event, the one call the program makes
 * (frmMain_KeyDown, Enter over the image). Built as libuser32.so beside ClickMeasure.exe,
 * which is where Mono looks for [DllImport("user32.dll")].
 * The left-button flags press and release the left mouse button where the pointer is,
 * through the X server's XTest extension; other flags and the position arguments are ignored.
 */
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>

#define MOUSEEVENTF_LEFTDOWN 0x0002
#define MOUSEEVENTF_LEFTUP   0x0004

void mouse_event(unsigned int dwFlags, int dx, int dy, unsigned int dwData, unsigned long dwExtraInfo)
{
    Display *display = XOpenDisplay(NULL);
    if (display == NULL) return;
    if (dwFlags & MOUSEEVENTF_LEFTDOWN) XTestFakeButtonEvent(display, 1, True, CurrentTime);
    if (dwFlags & MOUSEEVENTF_LEFTUP) XTestFakeButtonEvent(display, 1, False, CurrentTime);
    /* Closing the connection sends the events to the server. */
    XCloseDisplay(display);
}
