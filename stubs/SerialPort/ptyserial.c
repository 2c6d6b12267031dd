/* Stand-in serial port for the firmware download, part 2 (part 1 is a pseudo-terminal made by
 * socat, see start.sh and test.sh): lets Mono's SerialPort open a pseudo-terminal. Mono sets the
 * port's DTR and RTS modem lines when it opens it (TIOCMGET, then TIOCMSET); a Linux pty has no
 * modem lines and answers ENOTTY, so Mono fails to open one. Loaded into mono with LD_PRELOAD,
 * this library answers those two requests for a pty as a port whose lines are all off and stay
 * so; every other ioctl is untouched. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
