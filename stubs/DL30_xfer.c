/*
 * Stand-in for the vendor's DL30_xfer.dll, which cannot be had here. It exports the functions
 * that NetworkCipherConnectionControl calls and talks to the device stand-in (dl30_device.py)
 * over plain TCP with this project's own "DX" framing: a 16-byte header ('D' 'X', op, ok,
 * arg or err_id, code, payload length; integers big-endian) and the payload. It is not the
 * vendor's protocol. Built as libDL30_xfer.so next to DlDesigner.exe, where Mono finds it.
 */
#include <arpa/inet.h>
#include <netdb.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

enum { ERR_NONE = 0, ERR_HEAD_NG = 1, ERR_HEAD_RCV = 3, ERR_ALLOC = 5, ERR_RCV = 6, ERR_SEND = 7,
       ERR_RCV_SIZE = 8, ERR_CONNECT = 12 };

static int sock = -1;

static void put32(uint8_t *p, uint32_t v) { p[0] = v >> 24; p[1] = v >> 16; p[2] = v >> 8; p[3] = v; }
static uint32_t get32(const uint8_t *p) { return (uint32_t)p[0] << 24 | p[1] << 16 | p[2] << 8 | p[3]; }

static int sendAll(const void *buf, size_t len)
{
    const uint8_t *p = buf;
    while (len > 0) {
        ssize_t n = send(sock, p, len, MSG_NOSIGNAL);
        if (n <= 0) return 0;
        p += n;
        len -= (size_t)n;
    }
    return 1;
}

static int recvAll(void *buf, size_t len)
{
    uint8_t *p = buf;
    while (len > 0) {
        ssize_t n = recv(sock, p, len, 0);
        if (n <= 0) return 0;
        p += n;
        len -= (size_t)n;
    }
    return 1;
}

/* Sends one request and reads the reply header; the reply payload (at most max bytes) goes to
 * out. Returns 1 when the device answered ok, else 0 with *err_id set. */
static int request(char op, uint32_t arg, const uint8_t *payload, uint32_t len,
                   uint8_t *out, uint32_t max, uint32_t *outLen, int *code, int *err_id)
{
    uint8_t head[16] = { 'D', 'X', (uint8_t)op, 0 };
    uint32_t replyLen;
    if (sock < 0) { *err_id = ERR_SEND; return 0; }
    put32(head + 4, arg);
    put32(head + 12, len);
    if (!sendAll(head, 16) || (len > 0 && !sendAll(payload, len))) { *err_id = ERR_SEND; return 0; }
    if (!recvAll(head, 16)) { *err_id = ERR_HEAD_RCV; return 0; }
    if (head[0] != 'D' || head[1] != 'X' || head[2] != (uint8_t)op) { *err_id = ERR_HEAD_NG; return 0; }
    replyLen = get32(head + 12);
    if (replyLen > max) { *err_id = ERR_RCV_SIZE; return 0; }
    if (replyLen > 0 && !recvAll(out, replyLen)) { *err_id = ERR_RCV; return 0; }
    if (outLen) *outLen = replyLen;
    if (code) *code = (int)get32(head + 8);
    *err_id = (int)get32(head + 4);
    return head[3] == 1;
}

int Close(void)
{
    if (sock >= 0) {
        uint8_t head[16] = { 'D', 'X', 'Q', 0 };
        sendAll(head, 16);
        close(sock);
        sock = -1;
    }
    return 1;
}

int ClientOpen(const char *host, int port, int is_message, int *err_id)
{
    struct sockaddr_in addr;
    (void)is_message;
    Close();
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons((uint16_t)port);
    sock = socket(AF_INET, SOCK_STREAM, 0);
    if (sock < 0 || inet_pton(AF_INET, host, &addr.sin_addr) != 1
        || connect(sock, (struct sockaddr *)&addr, sizeof addr) != 0) {
        if (sock >= 0) close(sock);
        sock = -1;
        *err_id = ERR_CONNECT;
        return 0;
    }
    *err_id = ERR_NONE;
    return 1;
}

int Connect(uint8_t *lin, uint8_t *pwd, uint16_t *dev_id, uint16_t *ver, uint8_t *status,
            int is_message, int *err_id, int dl30_type)
{
    uint8_t payload[128], reply[9];
    uint32_t len = 0;
    (void)is_message;
    memcpy(payload, lin, 64);
    memcpy(payload + 64, pwd, 64);
    if (!request('C', (uint32_t)dl30_type, payload, 128, reply, sizeof reply, &len, NULL, err_id)) return 0;
    if (len == 9) {
        *dev_id = (uint16_t)(reply[0] << 8 | reply[1]);
        for (int i = 0; i < 3; i++) ver[i] = (uint16_t)(reply[2 + 2 * i] << 8 | reply[3 + 2 * i]);
        *status = reply[8];
    }
    return 1;
}

int Login(uint8_t *lin, uint8_t *pwd, int is_message, int *err_id)
{
    uint8_t payload[128];
    (void)is_message;
    memcpy(payload, lin, 64);
    memcpy(payload + 64, pwd, 64);
    return request('L', 0, payload, 128, NULL, 0, NULL, NULL, err_id);
}

int Put(int *err_id, int *error_code, const uint8_t *filename, const uint8_t *buf, uint32_t size,
        uint8_t *error_message, int is_message)
{
    uint8_t nameLen = 0;
    uint8_t *payload;
    uint8_t text[127];
    uint32_t textLen = 0;
    int ok;
    (void)is_message;
    /* The program passes the name without a terminator: take its printable bytes. */
    while (nameLen < 24 && filename[nameLen] > ' ' && filename[nameLen] < 0x7f) nameLen++;
    payload = malloc(1 + nameLen + (size_t)size);
    if (payload == NULL) { *err_id = ERR_ALLOC; return 0; }
    payload[0] = nameLen;
    memcpy(payload + 1, filename, nameLen);
    memcpy(payload + 1 + nameLen, buf, size);
    ok = request('P', 0, payload, 1 + nameLen + size, text, sizeof text, &textLen, error_code, err_id);
    free(payload);
    memcpy(error_message, text, textLen);
    error_message[textLen] = 0;
    return ok;
}
