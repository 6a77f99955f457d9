using System;

namespace ObdeNia.regitry {
    /// <summary>
    /// Excepción que es lanzada cuando no se encuentra una propieadad dentro de la base de aplicación.
    /// </summary>
    public class KeyRegistryNotFoundException : Exception {

        /// <summary>
        /// Constructor.
        /// </summary>
        public KeyRegistryNotFoundException() {
        }

    }
}
