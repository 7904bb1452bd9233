/* Stand-in for the native MTCommonScaleAPI.dll that the web service loads from bin/Native: each
 * entry point forwards to the scale-key service stand-in (stubs/MTScaleKey). Strings come back
 * malloc'd; the .NET marshaler frees them. Build:
 * gcc -shared -fPIC -o MTCommonScaleAPI.dll MTCommonScaleAPI.c forward.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "forward.h"

char *ExecuteInString(const char *szInput)
{
    return mt_forward("ExecuteTask", szInput);
}

char *SetParamsInString(const char *szInput)
{
    return mt_forward("SetParams", szInput);
}

/* Reads the input file, forwards it and writes the answer to the output file. */
static int forward_file(const char *call, const char *szInput, const char *szOutput)
{
    char *input = mt_read_file(szInput);
    char *answer;
    FILE *out;
    int ok;

    if (input == NULL)
        return 0;
    answer = mt_forward(call, input);
    free(input);
    if (answer == NULL)
        return 0;
    out = fopen(szOutput, "wb");
    ok = out != NULL && fwrite(answer, 1, strlen(answer), out) == strlen(answer);
    if (out != NULL && fclose(out) != 0)
        ok = 0;
    free(answer);
    return ok;
}

int ExecuteInFile(const char *szInput, const char *szOutput, int bSynch)
{
    (void)bSynch;
    return forward_file("ExecuteTask", szInput, szOutput);
}

int SetParamsInFile(const char *szInput, const char *szOutput, int bSynch)
{
    (void)bSynch;
    return forward_file("SetParams", szInput, szOutput);
}
