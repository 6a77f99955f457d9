using System;

namespace ObdeNia.encoding {
    /// <summary>
    /// Excepción relacionada con el proceso de codificación base64.
    /// </summary>
    public class Base64EncodingException : Exception {

        /// <summary>
        /// Constructor.
        /// </summary>
        public Base64EncodingException() {
        }
    }
}
