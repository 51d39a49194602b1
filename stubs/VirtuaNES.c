/* Stand-in for the VirtuaNES emulator running the racing game: not an emulator.
 * It holds the console's 2 KiB RAM at the address LapCounter reads (5890992) of its own
 * memory and writes into it what a race script says, one line at a time:
 *   WAIT_MS OFFSET VALUE...   wait WAIT_MS ms, then write at RAM offset OFFSET (hex)
 *                             the hex bytes that follow, or the text in double quotes.
 * Blank lines and lines that start with # are skipped; "ok" is printed after each line.
 * The script is the file named as the argument, or stdin. At its end the process keeps
 * running until it is killed. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/prctl.h>
#include <time.h>
#include <unistd.h>

#define RAM_ADDRESS 5890992UL
#define RAM_SIZE 2048

int main(int argc, char **argv)
{
    unsigned long page = RAM_ADDRESS & ~0xFFFUL;
    unsigned char *map = mmap((void *)page, RAM_ADDRESS + RAM_SIZE - page, PROT_READ | PROT_WRITE,
                              MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
    if (map == MAP_FAILED || map != (unsigned char *)page) {
        perror("VirtuaNES: cannot map the RAM at 0x59E3B0");
        return 1;
    }
    unsigned char *ram = map + (RAM_ADDRESS - page);
    /* LapCounter is not this process's parent: let it read the RAM where ptrace is restricted. */
    prctl(PR_SET_PTRACER, PR_SET_PTRACER_ANY, 0, 0, 0);

    FILE *in = stdin;
    if (argc > 1 && !(in = fopen(argv[1], "r"))) {
        perror(argv[1]);
        return 1;
    }
    char line[1024];
    while (fgets(line, sizeof line, in)) {
        char *p = line;
        while (*p == ' ' || *p == '\t') p++;
        if (*p == '#' || *p == '\n' || *p == '\r' || *p == '\0') continue;
        long wait = strtol(p, &p, 10);
        unsigned long offset = strtoul(p, &p, 16);
        struct timespec ts = { wait / 1000, (wait % 1000) * 1000000L };
        nanosleep(&ts, NULL);
        while (*p == ' ' || *p == '\t') p++;
        if (*p == '"') {
            char *end = strchr(++p, '"');
            size_t n = end ? (size_t)(end - p) : strcspn(p, "\r\n");
            if (offset + n > RAM_SIZE) n = offset < RAM_SIZE ? RAM_SIZE - offset : 0;
            memcpy(ram + offset, p, n);
        } else {
            char *next;
            for (unsigned long v = strtoul(p, &next, 16); next != p && offset < RAM_SIZE;
                 v = strtoul(p, &next, 16))
                ram[offset++] = (unsigned char)v, p = next;
        }
        printf("ok\n");
        fflush(stdout);
    }
    for (;;) pause();
}
