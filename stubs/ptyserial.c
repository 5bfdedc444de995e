/*
 * Stand-in for a serial port's driver, not part of PCtool: an LD_PRELOAD library that lets
 * Mono's SerialPort open a pseudo-terminal as if it were a serial port.
 *
 * - tcsetattr: a pty drops the parity bits, and glibc then answers EINVAL. The request is
 *   passed on without them, and they are remembered for the descriptor.
 * - tcgetattr: adds the remembered parity bits back.
 * - ioctl: TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC (the modem lines) fail on a pty; when
 *   they fail with ENOTTY or EINVAL they succeed instead, all lines low.
 *
 * Build: gcc -shared -fPIC -o libptyserial.so ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

#define MAX_FD 1024
#define PARITY_BITS (PARENB | PARODD)

static tcflag_t parity[MAX_FD];

int tcsetattr(int fd, int optional_actions, const struct termios *termios_p)
{
    static int (*real)(int, int, const struct termios *);
    struct termios without = *termios_p;

    if (!real) real = dlsym(RTLD_NEXT, "tcsetattr");
    if (fd >= 0 && fd < MAX_FD) parity[fd] = termios_p->c_cflag & PARITY_BITS;
    without.c_cflag &= ~PARITY_BITS;
    return real(fd, optional_actions, &without);
}

int tcgetattr(int fd, struct termios *termios_p)
{
    static int (*real)(int, struct termios *);
    int result;

    if (!real) real = dlsym(RTLD_NEXT, "tcgetattr");
    result = real(fd, termios_p);
    if (result == 0 && fd >= 0 && fd < MAX_FD) termios_p->c_cflag |= parity[fd];
    return result;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = dlsym(RTLD_NEXT, "ioctl");
    result = real(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return result;
}
