namespace CERTENROLLLib {
    /// <summary>
    /// TypeIdentifier marks an embedded interop type matched by this GUID and name, so keep both
    /// strings exact.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509PrivateKeyProtection")]
    public enum X509PrivateKeyProtection {
        XCN_NCRYPT_UI_NO_PROTECTION_FLAG = 0,
        XCN_NCRYPT_UI_PROTECT_KEY_FLAG = 1,
        XCN_NCRYPT_UI_FORCE_HIGH_PROTECTION_FLAG = 2,
        XCN_NCRYPT_UI_FINGERPRINT_PROTECTION_FLAG = 4,
        XCN_NCRYPT_UI_APPCONTAINER_ACCESS_MEDIUM_FLAG = 8,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509PrivateKeyUsageFlags")]
    public enum X509PrivateKeyUsageFlags {
        XCN_NCRYPT_ALLOW_USAGES_NONE = 0,
        XCN_NCRYPT_ALLOW_DECRYPT_FLAG = 1,
        XCN_NCRYPT_ALLOW_SIGNING_FLAG = 2,
        XCN_NCRYPT_ALLOW_KEY_AGREEMENT_FLAG = 4,
        XCN_NCRYPT_ALLOW_KEY_IMPORT_FLAG = 8,
        /// <summary>
        /// 16777215 is 0xFFFFFF, all low 24 bits set, covering every flag above.
        /// </summary>
        XCN_NCRYPT_ALLOW_ALL_USAGES = 16777215,
    }
}
