using System;

namespace EvroLorWSProxy.exception {
    /// <summary>
    /// Error informado por los servicios PKI.
    /// </summary>
    public class PKIServicesException : Exception {

        public PKIServicesException(string message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// La excepción que corresponde al código de error del servicio.
        /// </summary>
        internal static PKIServicesException FromFault(string code, string message, Exception innerException) {
            switch (code) {
                case "InvalidCode":
                    return new InvalidCodeException(message, innerException);
                case "AlreadyGeneratedKeys":
                    return new AlreadyGeneratedKeysException(message, innerException);
                case "CertificateNotIssued":
                    return new CertificateNotIssuedException(message, innerException);
                default:
                    return new PKIServicesException(message, innerException);
            }
        }
    }

    /// <summary>
    /// El código de solicitud no existe.
    /// </summary>
    public class InvalidCodeException : PKIServicesException {
        public InvalidCodeException(string message, Exception innerException) : base(message, innerException) {
        }
    }

    /// <summary>
    /// Las claves de la solicitud ya fueron generadas.
    /// </summary>
    public class AlreadyGeneratedKeysException : PKIServicesException {
        public AlreadyGeneratedKeysException(string message, Exception innerException) : base(message, innerException) {
        }
    }

    /// <summary>
    /// El certificado aún no fue emitido.
    /// </summary>
    public class CertificateNotIssuedException : PKIServicesException {
        public CertificateNotIssuedException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
