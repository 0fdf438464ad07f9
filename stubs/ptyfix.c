/* Stand-in fix for Mono's SerialPort on a pseudo-terminal, preloaded into the program
 * (LD_PRELOAD). A pty answers the modem-line ioctls with ENOTTY and refuses even parity with
 * EINVAL; here the first are answered as done (no lines set) and the second is retried without
 * parity. A real serial port never takes these paths. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int actions, const struct termios *settings)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios plain;
    int result;
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    result = real_tcsetattr(fd, actions, settings);
    if (result == -1 && errno == EINVAL) {
        plain = *settings;
        plain.c_cflag &= ~(PARENB | PARODD);
        result = real_tcsetattr(fd, actions, &plain);
    }
    return result;
}
