/*
 * Stand-in for a serial device's modem control lines (DTR, RTS, CTS, DSR, CD, RI).
 * A pseudo-terminal has no such lines, and Mono's SerialPort.Open() fails on one because it
 * always reads and sets them. Preloaded (LD_PRELOAD), this library keeps the line state of each
 * pty in memory and lets TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC succeed on it; every other
 * ioctl, and these on a real serial device, go to the C library as usual.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

#define MAX_FDS 1024
static int lines[MAX_FDS];

static int is_pty(int fd)
{
    struct stat st;
    /* Unix 98 pty slaves have majors 136 to 143. */
    return fd >= 0 && fd < MAX_FDS && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && is_pty(fd)) {
        int *bits = (int *)arg;
        switch (request) {
        case TIOCMGET: *bits = lines[fd]; break;
        case TIOCMSET: lines[fd] = *bits; break;
        case TIOCMBIS: lines[fd] |= *bits; break;
        case TIOCMBIC: lines[fd] &= ~*bits; break;
        }
        return 0;
    }
    return real_ioctl(fd, request, arg);
}
