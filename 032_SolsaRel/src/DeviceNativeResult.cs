/*
 * Result codes returned by the native tag write; the provider treats DEVICEID_ERROR_SUCCESS, zero,
 * as the only success and any other value as failure.
 */
using System;

namespace SolsaRel {
    [Flags]
    public enum DeviceNativeResult {
        DEVICEID_ERROR_SUCCESS = 0,
        DEVICEID_ERROR_BASE64_ENCODE_INVALID_PARAM = 1,
        DEVICEID_ERROR_INVALID_PARAM = 2,
        DEVICEID_ERROR_OPEN_REGISTRY_KEY = 3,
        DEVICEID_ERROR_GET_REGISTRY_VALUE = 4,
        DEVICEID_ERROR_SET_REGISTRY_VALUE = 5,
        DEVICEID_ERROR_CREATE_REGISTRY_KEY = 6,
        DEVICEID_ERROR_NEW_ALLOC = 7,
        DEVICEID_ERROR_REQUEST_SEND = 8,
        DEVICEID_ERROR_BASE64_ENCODE = 9,
        DEVICEID_ERROR_COM_INITIALIZATION = 10,
        DEVICEID_ERROR_UNKNOWN = 11,
        DEVICEID_ERRORS = 12
    }
}
