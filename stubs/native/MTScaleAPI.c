/* Stand-in for the native MTScaleAPI.dll that ConfigTool calls (Landavio MTScaleKeyProxy): each
 * entry point forwards to the scale-key service stand-in (stubs/MTScaleKey). Build:
 * gcc -shared -fPIC -o MTScaleAPI.dll MTScaleAPI.c forward.c */
#include <stdlib.h>
#include <string.h>
#include "forward.h"

void Free(void *p)
{
    free(p);
}

char *ExecuteTaskInString(const char *szTaskID, const char *szInput, int bSynch)
{
    (void)szTaskID;
    (void)bSynch;
    return mt_forward("ExecuteTask", szInput);
}

char *QueryStatus(const char *szInput)
{
    return mt_forward("QueryStatus", szInput);
}

char *SetParamsInString(const char *szInput)
{
    return mt_forward("SetParams", szInput);
}

/* Returns a Win32 BOOL: non-zero when the service answered true. */
int CloseProcess(void)
{
    char *answer = mt_forward("CloseProcess", "");
    int ok = answer != NULL && strncmp(answer, "true", 4) == 0;
    free(answer);
    return ok;
}
