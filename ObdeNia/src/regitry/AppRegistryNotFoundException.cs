using System;

namespace ObdeNia.regitry {
    /// <summary>
    /// Excepción que es lanzada cuando no se encuentra la base de aplicación en el registro.
    /// </summary>
    public class AppRegistryNotFoundException : Exception {

        /// <summary>
        /// Constructor.
        /// </summary>
        public AppRegistryNotFoundException() {
        }
    }
}
