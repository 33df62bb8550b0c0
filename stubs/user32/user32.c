/* Stand-in for user32.dll's GetLastInputInfo on Linux, built into libuser32.so beside the exe:
 * the time of the last input is read from the X server's idle time (MIT-SCREEN-SAVER), on
 * CLOCK_MONOTONIC_COARSE milliseconds, the clock behind Mono's Environment.TickCount. */
#include <time.h>
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>

typedef struct
{
    unsigned int cbSize;
    unsigned int dwTime;
} LASTINPUTINFO;

int GetLastInputInfo(LASTINPUTINFO *plii)
{
    Display *display = XOpenDisplay(NULL);
    XScreenSaverInfo *info;
    struct timespec now;
    int ok = 0;

    if (display == NULL)
    {
        return 0;
    }
    info = XScreenSaverAllocInfo();
    if (info != NULL && XScreenSaverQueryInfo(display, DefaultRootWindow(display), info))
    {
        clock_gettime(CLOCK_MONOTONIC_COARSE, &now);
        plii->dwTime = (unsigned int)(now.tv_sec * 1000 + now.tv_nsec / 1000000) - (unsigned int)info->idle;
        ok = 1;
    }
    XFree(info);
    XCloseDisplay(display);
    return ok;
}
