using System;

namespace EvroLorWSProxy.exception {
    /// <summary>
    /// No se pudo comunicar con los servicios PKI, o respondieron sin un error propio.
    /// </summary>
    public class SOAPException : Exception {
        public SOAPException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
