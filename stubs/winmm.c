/* Stand-in for winmm.dll's PlaySound under Mono: there is no sound device here, so it
 * writes the name of the file it was asked to play to stderr. */
#include <stdio.h>

int PlaySound(const char *sound, void *module, int flags)
{
    (void)module, (void)flags;
    fprintf(stderr, "PlaySound %s\n", sound ? sound : "");
    return 1;
}
