/* Stand-in for the native MTLogger.dll that the web service loads from bin/Native: WriteLog
 * appends one line to <LogDir>/<HostName>.log. Build: gcc -shared -fPIC -o MTLogger.dll MTLogger.c */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

static char *host_name;
static char *log_dir;

static void set(char **slot, const char *value)
{
    free(*slot);
    *slot = value != NULL ? strdup(value) : NULL;
}

/* Known names: HostName, LogDir; others (such as LogLevel) are accepted and ignored. */
int SetConfig(const char *configName, const char *configValue)
{
    if (configName == NULL)
        return 0;
    if (strcmp(configName, "HostName") == 0)
        set(&host_name, configValue);
    else if (strcmp(configName, "LogDir") == 0)
        set(&log_dir, configValue);
    return 1;
}

/* Makes the folder and its parents; a backslash is read as a separator, as Windows does. */
static int make_dirs(char *path)
{
    char *p;

    for (p = path + 1; *p; p++) {
        if (*p == '/') {
            *p = '\0';
            if (mkdir(path, 0755) != 0 && errno != EEXIST)
                return -1;
            *p = '/';
        }
    }
    return (mkdir(path, 0755) != 0 && errno != EEXIST) ? -1 : 0;
}

int WriteLog(const char *className, const char *logMessage, int logLevel)
{
    char path[4096], stamp[32];
    const char *dir = log_dir != NULL ? log_dir : ".";
    time_t now = time(NULL);
    FILE *f;
    char *p;

    if (snprintf(path, sizeof path, "%s", dir) >= (int)sizeof path)
        return 0;
    for (p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    if (make_dirs(path) != 0)
        return 0;
    if (snprintf(path + strlen(path), sizeof path - strlen(path), "/%s.log", host_name != NULL ? host_name : "MTLogger") >= (int)(sizeof path - strlen(path)))
        return 0;
    f = fopen(path, "a");
    if (f == NULL)
        return 0;
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    fprintf(f, "%s [%d] %s: %s\n", stamp, logLevel, className != NULL ? className : "", logMessage != NULL ? logMessage : "");
    fclose(f);
    return 1;
}

void LogFree(void)
{
    set(&host_name, NULL);
    set(&log_dir, NULL);
}
