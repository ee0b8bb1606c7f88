/*
 * LD_PRELOAD shim for Mono's SerialPort on a pseudo-terminal, which stands in for the DL-30's
 * USB serial line here. Opening a port makes Mono ask for the modem lines (TIOCMGET, TIOCMSET,
 * TIOCMBIS, TIOCMBIC), which a pty does not have. Where such a call fails on a terminal, this
 * answers it with lines kept in memory (all off at first). Real serial ports are unaffected.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (realIoctl == NULL) realIoctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = realIoctl(fd, request, arg);
    if (ret == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        int *bits = arg;
        if (request == TIOCMGET) *bits = lines;
        else if (request == TIOCMSET) lines = *bits;
        else if (request == TIOCMBIS) lines |= *bits;
        else lines &= ~*bits;
        return 0;
    }
    return ret;
}
