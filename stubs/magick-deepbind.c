/* Not a stand-in: a loader shim for this machine, put in front of mono with LD_PRELOAD by run.sh.
 * Mono loads P/Invoke libraries with RTLD_GLOBAL. Magick.NET's Linux native library carries and
 * exports its own copies of glib, cairo, pango and fontconfig, so beside Windows Forms (libgdiplus
 * and the system's copies of those libraries) one side binds to the other's copies and the
 * process aborts. Loading Magick.Native with RTLD_DEEPBIND and without RTLD_GLOBAL keeps each
 * side on its own copies. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>

void *dlopen(const char *file, int flags)
{
    static void *(*real)(const char *, int);
    if (!real) real = (void *(*)(const char *, int))dlsym(RTLD_NEXT, "dlopen");
    if (file && strstr(file, "Magick.Native")) flags = (flags & ~RTLD_GLOBAL) | RTLD_DEEPBIND;
    return real(file, flags);
}
