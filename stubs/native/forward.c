/* Stand-in code shared by the MTScaleAPI.dll and MTCommonScaleAPI.dll stand-ins: forwards one
 * call to the scale-key service stand-in (stubs/MTScaleKey) over TCP. */
#include <netdb.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>
#include "forward.h"

static int send_all(int fd, const char *data, size_t len)
{
    while (len > 0) {
        ssize_t n = send(fd, data, len, MSG_NOSIGNAL);
        if (n <= 0)
            return -1;
        data += n;
        len -= (size_t)n;
    }
    return 0;
}

static int connect_service(void)
{
    const char *host = getenv("MTSCALEKEY_HOST");
    const char *port = getenv("MTSCALEKEY_PORT");
    struct addrinfo hints, *res, *ai;
    int fd = -1;

    memset(&hints, 0, sizeof hints);
    hints.ai_family = AF_UNSPEC;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host && *host ? host : "localhost", port && *port ? port : "9898", &hints, &res) != 0)
        return -1;
    for (ai = res; ai != NULL; ai = ai->ai_next) {
        fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
        if (fd < 0)
            continue;
        if (connect(fd, ai->ai_addr, ai->ai_addrlen) == 0)
            break;
        close(fd);
        fd = -1;
    }
    freeaddrinfo(res);
    return fd;
}

char *mt_forward(const char *call, const char *input)
{
    int fd = connect_service();
    char *answer = NULL;
    size_t len = 0, cap = 4096;
    ssize_t n;

    if (fd < 0)
        return NULL;
    if (send_all(fd, call, strlen(call)) < 0 || send_all(fd, "\n", 1) < 0 ||
        (input != NULL && send_all(fd, input, strlen(input)) < 0)) {
        close(fd);
        return NULL;
    }
    shutdown(fd, SHUT_WR);
    answer = malloc(cap);
    while (answer != NULL && (n = recv(fd, answer + len, cap - len - 1, 0)) > 0) {
        len += (size_t)n;
        if (cap - len < 2) {
            char *bigger = realloc(answer, cap * 2);
            if (bigger == NULL) {
                free(answer);
                answer = NULL;
                break;
            }
            answer = bigger;
            cap *= 2;
        }
    }
    close(fd);
    if (answer == NULL)
        return NULL;
    if (len == 0) {
        free(answer);
        return NULL;
    }
    answer[len] = '\0';
    return answer;
}

char *mt_read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *data;
    long size;

    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    data = size >= 0 ? malloc((size_t)size + 1) : NULL;
    if (data != NULL && fread(data, 1, (size_t)size, f) != (size_t)size) {
        free(data);
        data = NULL;
    }
    fclose(f);
    if (data != NULL)
        data[size] = '\0';
    return data;
}
