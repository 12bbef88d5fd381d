/*
 * Stand-in for the modem lines of a real serial port. Linux pseudo-terminals refuse the modem-line
 * ioctls (TIOCMBIS, TIOCMBIC, TIOCMGET, TIOCMSET) that Mono's SerialPort.Open sends, so a pty from
 * the virtual cable (cable.sh) can't be opened as a COM port. Preloaded (LD_PRELOAD), this answers
 * those requests with success, and no lines set, wherever the kernel says ENOTTY; every other call
 * goes through unchanged.
 *
 *   gcc -shared -fPIC -o stubs/libptyioctl.so stubs/pty_ioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}
