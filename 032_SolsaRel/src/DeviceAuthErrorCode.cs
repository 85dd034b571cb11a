/*
 * Numeric error codes read back from the native last-error call; native integers are cast directly
 * onto these fixed values.
 */
namespace SolsaRel {
    public enum DeviceAuthErrorCode {
        None = 0,
        FENSALIA_ERR_UNKNOWN = 100,
        FENSALIA_ERR_INVALID_PARAM = 200,
        FENSALIA_ERR_REGISTRY_INVALID_VALUE = 201,
        FENSALIA_ERR_REGISTRY_FAIL = 301,
        FENSALIA_ERR_COM_INITIALIZATION_FAILED = 302,
        FENSALIA_ERR_CREATE_WMI_OBJECT_FAILED = 303,
        FENSALIA_ERR_WMI_CONNECT_FAILED = 304,
        FENSALIA_ERR_WMI_SET_AUTH_INFO_FAILED = 305
    }
}
