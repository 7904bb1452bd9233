/* Stand-in code shared by the MTScaleAPI.dll and MTCommonScaleAPI.dll stand-ins: forwards one
 * call to the scale-key service stand-in (stubs/MTScaleKey). */
#ifndef FORWARD_H
#define FORWARD_H

/* Sends "<call>\n<input>" to the service at $MTSCALEKEY_HOST:$MTSCALEKEY_PORT (default
 * localhost:9898) and returns its whole answer as a malloc'd string, or NULL when the service
 * cannot be reached. */
char *mt_forward(const char *call, const char *input);

/* Reads a whole file into a malloc'd string, or NULL. */
char *mt_read_file(const char *path);

#endif
