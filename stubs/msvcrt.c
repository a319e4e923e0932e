/* Stand-in for msvcrt.dll, the Windows C runtime, on Linux: only _getch, the one
 * function the programs call. Built into each program's output folder as msvcrt.dll. */
#include <termios.h>
#include <unistd.h>

/* Reads one key from standard input without echo and without waiting for Enter;
 * returns its code, or -1 at the end of input. */
int _getch(void)
{
    struct termios saved, raw;
    unsigned char key;
    int terminal = tcgetattr(STDIN_FILENO, &saved) == 0;
    ssize_t n;

    if (terminal)
    {
        raw = saved;
        raw.c_lflag &= ~(ICANON | ECHO);
        raw.c_cc[VMIN] = 1;
        raw.c_cc[VTIME] = 0;
        tcsetattr(STDIN_FILENO, TCSANOW, &raw);
    }
    n = read(STDIN_FILENO, &key, 1);
    if (terminal)
        tcsetattr(STDIN_FILENO, TCSANOW, &saved);
    return n == 1 ? key : -1;
}
