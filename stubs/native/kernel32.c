/* Stand-in for the three kernel32 functions the web service calls to load its native libraries.
 * Mono resolves kernel32 to the process itself, so this is preloaded into the web host with
 * LD_PRELOAD. Build: gcc -shared -fPIC -o libkernel32.so kernel32.c -ldl */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

/* A backslash in the path is read as a separator, as Windows does. */
void *LoadLibrary(const char *lpFileName)
{
    char *path, *p;
    void *handle;

    if (lpFileName == NULL || (path = strdup(lpFileName)) == NULL)
        return NULL;
    for (p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    handle = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    free(path);
    return handle;
}

void *GetProcAddress(void *hModule, const char *lpProcName)
{
    return hModule != NULL ? dlsym(hModule, lpProcName) : NULL;
}

int FreeLibrary(void *hModule)
{
    return hModule != NULL && dlclose(hModule) == 0;
}
