/*
 * Each instance describes one cryptographic provider as GetProviders reads it from its registry
 * subkey. The setters are internal, so only this assembly fills them in. CreateKeyAndP10 refuses a
 * provider whose Valid is false, and Valid is set only when the subkey has an "Image Path" value.
 */
using CERTENROLLLib;

namespace ElmerioCertMgr {
    /// <summary>
    /// Proveedor criptográfico instalado en el equipo.
    /// </summary>
    public class ProviderInfo {
        /// <summary>
        /// Tipo de implementación del proveedor (CRYPT_IMPL_*).
        /// </summary>
        internal const int CRYPT_IMPL_HARDWARE = 1;
        internal const int CRYPT_IMPL_SOFTWARE = 2;
        internal const int CRYPT_IMPL_REMOVABLE = 8;

        public string Name { get; internal set; }
        public X509ProviderType Type { get; internal set; }
        internal int ImplementationType { get; set; }
        /// <summary>
        /// ImplementationType is a bit mask, and each property tests one bit. For example, ImpType
        /// 9 is 1 | 8, so HardwareDevice and Removable are true, SmartCard is therefore true, and
        /// SoftwareDevice is false.
        /// </summary>
        public bool HardwareDevice { get { return (ImplementationType & CRYPT_IMPL_HARDWARE) != 0; } }
        public bool SoftwareDevice { get { return (ImplementationType & CRYPT_IMPL_SOFTWARE) != 0; } }
        public bool Removable { get { return (ImplementationType & CRYPT_IMPL_REMOVABLE) != 0; } }
        public bool SmartCard { get { return HardwareDevice && Removable; } }
        public bool Valid { get; internal set; }
        public int Version { get; internal set; }
    }
}
