/* Stands in for the modem-control lines (DTR, RTS...) of a real serial port, for the socat
   pseudo-terminal that stands in for the serial scale. Linux ptys have no such lines, and Mono's
   SerialPort.Open sets them, failing with ENOTTY. Preloaded into the test host (LD_PRELOAD), it
   keeps the lines' state for the ioctl calls a pty refuses and passes every other call on. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (real == NULL)
    {
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    int result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY)
    {
        switch (request)
        {
            case TIOCMGET: *(int *)arg = lines; return 0;
            case TIOCMSET: lines = *(int *)arg; return 0;
            case TIOCMBIS: lines |= *(int *)arg; return 0;
            case TIOCMBIC: lines &= ~*(int *)arg; return 0;
        }
    }
    return result;
}
