/*
 * Stand-in for a real serial port's modem lines: an LD_PRELOAD shim so that Mono's SerialPort
 * opens a pseudo-terminal. Mono sets DTR and RTS with ioctl TIOCMGET/TIOCMSET, which a
 * pseudo-terminal refuses with ENOTTY; this turns that refusal into success (TIOCMGET reporting
 * no lines set). Every other call passes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
