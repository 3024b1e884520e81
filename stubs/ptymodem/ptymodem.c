/*
 * Stand-in for the modem lines of a real UART (LD_PRELOAD library).
 * Mono's SerialPort sets DTR/RTS when it opens a port; on a pseudo-terminal those
 * ioctls fail with ENOTTY. This wrapper answers exactly TIOCMGET/TIOCMSET/TIOCMBIS/
 * TIOCMBIC with success when the real call fails that way (TIOCMGET reports no lines
 * set), as a UART would; every other call passes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*echtesIoctl)(int, unsigned long, ...);
    va_list argumente;
    void *argument;
    int ergebnis;

    va_start(argumente, request);
    argument = va_arg(argumente, void *);
    va_end(argumente);
    if (!echtesIoctl)
        echtesIoctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ergebnis = echtesIoctl(fd, request, argument);
    if (ergebnis == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && argument)
            *(int *)argument = 0;
        return 0;
    }
    return ergebnis;
}
