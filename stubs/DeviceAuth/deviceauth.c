/*
 * Stand-in for the native device-auth component that SolsaRel's DeviceNative calls. It keeps the
 * registered devices of this process in memory, derives signatures from the registered device id,
 * iv, nonce and factor with a plain (non-cryptographic) hash, and reports errors through
 * GetErrorLast with the codes of DeviceAuthErrorCode.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERR_NONE 0
#define ERR_INVALID_PARAM 200
#define ERR_REGISTRY_INVALID_VALUE 201
#define RESULT_SUCCESS 0
#define RESULT_INVALID_PARAM 2

#define MAX_DEVICES 64
#define ID_SIZE 65
#define DEVICE_INFO_SIZE (1024 * 50)

typedef void (*LogCallback)(const char *message);

typedef struct {
    uint32_t Id;
    char Block[ID_SIZE];
} Signature;

typedef struct {
    char Value[DEVICE_INFO_SIZE];
} DeviceInfo;

typedef struct {
    const char *Value;
} DeviceTag;

typedef struct {
    char userId[256];
    char deviceId[ID_SIZE];
    char iv[256];
    int used;
} Device;

static Device devices[MAX_DEVICES];
static char deviceTag[256];
static int lastError = ERR_NONE;
static LogCallback logCallback = NULL;

static void write_log(const char *message)
{
    if (logCallback != NULL)
        logCallback(message);
}

static int fail(int error, const char *message)
{
    lastError = error;
    write_log(message);
    return 0;
}

static Device *find_device(const char *userId)
{
    int i;
    for (i = 0; i < MAX_DEVICES; i++)
        if (devices[i].used && strcmp(devices[i].userId, userId) == 0)
            return &devices[i];
    return NULL;
}

/* 64 hex digits from four FNV-1a passes over the parts, each pass seeded differently. */
static void sign(char *out, const char *a, const char *b, const char *c, int factor)
{
    int pass;
    for (pass = 0; pass < 4; pass++) {
        uint64_t h = 1469598103934665603ULL ^ (uint64_t)(pass + 1);
        const char *parts[3] = { a, b, c };
        int p;
        const unsigned char *s;
        for (p = 0; p < 3; p++) {
            for (s = (const unsigned char *)parts[p]; *s; s++)
                h = (h ^ *s) * 1099511628211ULL;
            h = (h ^ '|') * 1099511628211ULL;
        }
        h = (h ^ (uint32_t)factor) * 1099511628211ULL;
        snprintf(out + pass * 16, 17, "%016llx", (unsigned long long)h);
    }
}

int GetRegisteredDeviceId(const char *userId, char *deviceId, int size)
{
    Device *device;
    if (userId == NULL || deviceId == NULL || size <= 0)
        return fail(ERR_INVALID_PARAM, "GetRegisteredDeviceId: invalid parameter");
    device = find_device(userId);
    if (device == NULL) {
        deviceId[0] = '\0';
        return fail(ERR_REGISTRY_INVALID_VALUE, "GetRegisteredDeviceId: no device registered");
    }
    snprintf(deviceId, (size_t)size, "%s", device->deviceId);
    lastError = ERR_NONE;
    return 1;
}

int GetErrorLast(void)
{
    return lastError;
}

int RegisterDevice(Signature *signatures, const char *userId, const char *deviceId, const char *iv, const int *factors, unsigned int count)
{
    Device *device;
    unsigned int i;
    if (signatures == NULL || userId == NULL || deviceId == NULL || iv == NULL || factors == NULL
        || strlen(userId) >= sizeof(devices[0].userId) || strlen(deviceId) >= ID_SIZE || strlen(iv) >= sizeof(devices[0].iv))
        return fail(ERR_INVALID_PARAM, "RegisterDevice: invalid parameter");
    device = find_device(userId);
    for (i = 0; device == NULL && i < MAX_DEVICES; i++)
        if (!devices[i].used)
            device = &devices[i];
    if (device == NULL)
        return fail(ERR_REGISTRY_INVALID_VALUE, "RegisterDevice: no room for another device");
    device->used = 1;
    strcpy(device->userId, userId);
    strcpy(device->deviceId, deviceId);
    strcpy(device->iv, iv);
    for (i = 0; i < count; i++) {
        signatures[i].Id = (uint32_t)factors[i];
        sign(signatures[i].Block, deviceId, iv, userId, factors[i]);
    }
    lastError = ERR_NONE;
    write_log("RegisterDevice: registered");
    return (int)count;
}

int MakeOneTimeSignatures(Signature *signatures, const char *userId, const char *nonceKey, const int *factors, unsigned int count)
{
    Device *device;
    unsigned int i;
    if (signatures == NULL || userId == NULL || nonceKey == NULL || factors == NULL)
        return fail(ERR_INVALID_PARAM, "MakeOneTimeSignatures: invalid parameter");
    device = find_device(userId);
    if (device == NULL)
        return fail(ERR_REGISTRY_INVALID_VALUE, "MakeOneTimeSignatures: no device registered");
    for (i = 0; i < count; i++) {
        signatures[i].Id = (uint32_t)factors[i];
        sign(signatures[i].Block, device->deviceId, device->iv, nonceKey, factors[i]);
    }
    lastError = ERR_NONE;
    write_log("MakeOneTimeSignatures: signed");
    return (int)count;
}

int GetDeviceInfo(DeviceInfo *info, const char *appId)
{
    char host[256] = { 0 };
    char digest[ID_SIZE];
    if (info == NULL || appId == NULL)
        return fail(ERR_INVALID_PARAM, "GetDeviceInfo: invalid parameter");
    gethostname(host, sizeof(host) - 1);
    sign(digest, host, appId, deviceTag, 0);
    snprintf(info->Value, DEVICE_INFO_SIZE, "%s", digest);
    lastError = ERR_NONE;
    return 1;
}

int SetRegistryDeviceTag(DeviceTag tag)
{
    if (tag.Value == NULL || strlen(tag.Value) >= sizeof(deviceTag))
        return RESULT_INVALID_PARAM;
    strcpy(deviceTag, tag.Value);
    return RESULT_SUCCESS;
}

int DeleteDeviceAuthInfo(const char *userId)
{
    Device *device;
    if (userId == NULL)
        return fail(ERR_INVALID_PARAM, "DeleteDeviceAuthInfo: invalid parameter");
    device = find_device(userId);
    if (device == NULL)
        return fail(ERR_REGISTRY_INVALID_VALUE, "DeleteDeviceAuthInfo: no device registered");
    memset(device, 0, sizeof(*device));
    lastError = ERR_NONE;
    return 1;
}

/* Ready for the next authentication when the user has a registered device. */
int PrepareForNext(const char *userId)
{
    if (userId == NULL)
        return fail(ERR_INVALID_PARAM, "PrepareForNext: invalid parameter");
    if (find_device(userId) == NULL)
        return fail(ERR_REGISTRY_INVALID_VALUE, "PrepareForNext: no device registered");
    lastError = ERR_NONE;
    return 1;
}

void Release(void)
{
    memset(devices, 0, sizeof(devices));
    lastError = ERR_NONE;
}

void RegisterLogCallback(LogCallback callback)
{
    logCallback = callback;
}
