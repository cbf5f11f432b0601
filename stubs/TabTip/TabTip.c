/* Stand-in for Windows' touch keyboard (TabTip.exe), which this machine lacks: a plain program
   that shows nothing and stays open until it is ended. Built as TabTip.exe, so that it runs
   under the process name TabTip, which Windows10KeyBoard looks for. */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}
