/*
 * Stand-in for a real serial port's modem lines and line speed: an LD_PRELOAD shim so that Mono's
 * SerialPort opens a pseudo-terminal. Mono sets DTR and RTS with ioctl TIOCMGET/TIOCMSET, which a
 * pseudo-terminal refuses with ENOTTY; this turns that refusal into success (TIOCMGET reporting
 * no lines set). A pseudo-terminal passes bytes at once, where a serial line takes 10 bit times a
 * byte, so writes to such a port are paced at the baud rate set on it. Every other call passes
 * through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define MAX_FD 1024
static unsigned char serial[MAX_FD];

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
        if (fd >= 0 && fd < MAX_FD)
            serial[fd] = 1;
        return 0;
    }
    return result;
}

static long baud(speed_t speed)
{
    switch (speed) {
    case B9600: return 9600;
    case B19200: return 19200;
    case B38400: return 38400;
    case B57600: return 57600;
    case B115200: return 115200;
    default: return 0;
    }
}

ssize_t write(int fd, const void *buffer, size_t count)
{
    static ssize_t (*real_write)(int, const void *, size_t);
    struct termios line;
    struct timespec wait;
    ssize_t result;
    long bps;

    if (!real_write)
        real_write = (ssize_t (*)(int, const void *, size_t))dlsym(RTLD_NEXT, "write");
    result = real_write(fd, buffer, count);
    /* A port's fd number may be reused by a file later: only a terminal is paced. */
    if (result > 0 && fd >= 0 && fd < MAX_FD && serial[fd] && tcgetattr(fd, &line) == 0
        && (bps = baud(cfgetospeed(&line))) > 0) {
        long long ns = result * 10LL * 1000000000LL / bps;
        wait.tv_sec = ns / 1000000000LL;
        wait.tv_nsec = ns % 1000000000LL;
        nanosleep(&wait, NULL);
    }
    return result;
}
