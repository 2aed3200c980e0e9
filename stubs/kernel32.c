/* Stand-in for kernel32.dll on Linux: only CreateFile, which ParallelPort calls.
 * It opens the named file (an LPTn pty in the working directory) read-write and
 * returns its descriptor, which SafeFileHandle and FileStream use as they are.
 * Built by build.sh as libkernel32.dll.so. */
#include <fcntl.h>
#include <stdint.h>

intptr_t CreateFile(const char *fileName, int access, int share, int security,
                    int creationDisposition, int flagsAndAttributes, void *templateFile)
{
    return open(fileName, O_RDWR | O_NOCTTY);
}
