/* Stand-in for winspool.Drv on Linux: the calls that RawPrinterHelper makes.
 * Each document goes to the CUPS queue of the printer's name as a raw job:
 * `lp -d NAME -o raw` is exec'd without a shell and reads the bytes on its
 * standard input; EndDocPrinter reports lp's exit status.
 * Built by build.sh as libwinspool.Drv.so. */
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

typedef struct {
    char *name;
    pid_t lp;
    int input;
} Printer;

int OpenPrinterA(const char *name, Printer **printer, void *defaults)
{
    *printer = calloc(1, sizeof(Printer));
    (*printer)->name = strdup(name);
    (*printer)->input = -1;
    return 1;
}

int StartDocPrinterA(Printer *printer, int level, void *docInfo)
{
    int pipeFds[2];
    if (pipe(pipeFds) != 0)
        return 0;
    printer->lp = fork();
    if (printer->lp == 0) {
        dup2(pipeFds[0], 0);
        close(pipeFds[0]);
        close(pipeFds[1]);
        execlp("lp", "lp", "-d", printer->name, "-o", "raw", (char *)NULL);
        _exit(127);
    }
    close(pipeFds[0]);
    if (printer->lp < 0) {
        close(pipeFds[1]);
        return 0;
    }
    printer->input = pipeFds[1];
    return 1;
}

int StartPagePrinter(Printer *printer) { return printer->input >= 0; }

int EndPagePrinter(Printer *printer) { return printer->input >= 0; }

int WritePrinter(Printer *printer, const char *bytes, int count, int *written)
{
    *written = 0;
    while (*written < count) {
        ssize_t n = write(printer->input, bytes + *written, count - *written);
        if (n <= 0)
            return 0;
        *written += n;
    }
    return 1;
}

int EndDocPrinter(Printer *printer)
{
    int status = 0;
    if (printer->input < 0)
        return 0;
    close(printer->input);
    printer->input = -1;
    waitpid(printer->lp, &status, 0);
    return WIFEXITED(status) && WEXITSTATUS(status) == 0;
}

int ClosePrinter(Printer *printer)
{
    free(printer->name);
    free(printer);
    return 1;
}
