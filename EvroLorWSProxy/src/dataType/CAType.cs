using ObdeNia.enums;

namespace EvroLorWSProxy.dataType {
    /// <summary>
    /// Certificados de CA que entregan los servicios PKI.
    /// </summary>
    public enum CAType {
        [StringValue("HOME")]
        HOME,
        [StringValue("PKI_COMCERTE_SHA1")]
        PKI_COMCERTE_SHA1,
        [StringValue("COMCERTE_SHA256")]
        COMCERTE_SHA256
    }
}
