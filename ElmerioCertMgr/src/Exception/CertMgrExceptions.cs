namespace ElmerioCertMgr.Exception {
    /// <summary>
    /// El proveedor criptográfico no pudo generar la clave o la solicitud.
    /// </summary>
    public class CriptoProviderException : System.Exception {
        public CriptoProviderException(string message, System.Exception innerException = null) : base(message, innerException) {
        }
    }

    /// <summary>
    /// El certificado ya está instalado.
    /// </summary>
    public class CertificateAlreadyInstalledException : System.Exception {
        public CertificateAlreadyInstalledException(string message) : base(message) {
        }
    }

    /// <summary>
    /// El equipo no tiene la clave privada del certificado.
    /// </summary>
    public class CertificateRequestNotExistException : System.Exception {
        public CertificateRequestNotExistException(string message, System.Exception innerException = null) : base(message, innerException) {
        }
    }
}
