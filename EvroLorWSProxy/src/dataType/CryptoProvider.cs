namespace EvroLorWSProxy.dataType {
    /// <summary>
    /// Proveedor criptográfico habilitado para una solicitud.
    /// </summary>
    public class CryptoProvider {
        public string InternalName { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Un campo de la solicitud y si se muestra.
    /// </summary>
    public class ShowField {
        public string Key { get; set; }
        public bool Shown { get; set; }
    }
}
