/* Stand-in for kernel32.dll's ReadProcessMemory under Mono (given with LD_PRELOAD).
 * Mono's Process.Handle is not a kernel handle, so the process is found by its name,
 * VirtuaNES, and its memory is read with process_vm_readv. */
#define _GNU_SOURCE
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/uio.h>

static int find_virtuanes(void)
{
    DIR *proc = opendir("/proc");
    struct dirent *e;
    int pid = 0;
    while (proc && !pid && (e = readdir(proc))) {
        char path[300], name[64] = "";
        snprintf(path, sizeof path, "/proc/%s/comm", e->d_name);
        FILE *f = fopen(path, "r");
        if (!f) continue;
        if (fgets(name, sizeof name, f) && strcmp(name, "VirtuaNES\n") == 0) pid = atoi(e->d_name);
        fclose(f);
    }
    if (proc) closedir(proc);
    return pid;
}

int ReadProcessMemory(int process, void *address, void *buffer, unsigned int size, unsigned int *read)
{
    (void)process;
    struct iovec local = { buffer, size }, remote = { address, size };
    int pid = find_virtuanes();
    ssize_t n = pid ? process_vm_readv(pid, &local, 1, &remote, 1, 0) : -1;
    *read = n > 0 ? (unsigned int)n : 0;
    return n == (ssize_t)size;
}
