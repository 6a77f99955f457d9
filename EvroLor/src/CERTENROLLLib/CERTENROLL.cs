/*
 * Gives named values for certificate enrollment COM settings: key protection, allowed key usages,
 * provider type, export, key usage, name format, key spec, string encoding and response install
 * restrictions. Every enum uses the same library GUID in its TypeIdentifier and names itself by
 * its full namespace-qualified name, so the runtime can treat it as equivalent to that library's
 * type.
 */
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
        /// <summary>
        /// Each protection value is a distinct power of two, so they combine by OR, e.g. 1 | 4 = 5
        /// asks for protection plus fingerprint; without a Flags attribute, ToString on 5 prints
        /// "5".
        /// </summary>
        XCN_NCRYPT_UI_APPCONTAINER_ACCESS_MEDIUM_FLAG = 8,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509PrivateKeyUsageFlags")]
    public enum X509PrivateKeyUsageFlags {
        XCN_NCRYPT_ALLOW_USAGES_NONE = 0,
        XCN_NCRYPT_ALLOW_DECRYPT_FLAG = 1,
        XCN_NCRYPT_ALLOW_SIGNING_FLAG = 2,
        XCN_NCRYPT_ALLOW_KEY_AGREEMENT_FLAG = 4,
        /// <summary>
        /// Usage values 1, 2, 4 and 8 also combine by OR; 1 | 2 = 3 allows decrypt and signing.
        /// </summary>
        XCN_NCRYPT_ALLOW_KEY_IMPORT_FLAG = 8,
        /// <summary>
        /// 16777215 is 0xFFFFFF, all low 24 bits set, covering every flag above.
        /// </summary>
        XCN_NCRYPT_ALLOW_ALL_USAGES = 16777215,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509ProviderType")]
    public enum X509ProviderType {
        XCN_PROV_RSA_FULL = 1,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509PrivateKeyExportFlags")]
    public enum X509PrivateKeyExportFlags {
        XCN_NCRYPT_ALLOW_EXPORT_NONE = 0,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509KeyUsageFlags")]
    public enum X509KeyUsageFlags {
        XCN_CERT_NO_KEY_USAGE = 0,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X500NameFlags")]
    public enum X500NameFlags {
        XCN_CERT_NAME_STR_NONE = 0,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509KeySpec")]
    public enum X509KeySpec {
        XCN_AT_KEYEXCHANGE = 1,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.EncodingType")]
    public enum EncodingType {
        XCN_CRYPT_STRING_BASE64 = 1,
        /// <summary>
        /// These encoding values are not bit flags: pick one, 1 or 6, rather than OR them.
        /// </summary>
        XCN_CRYPT_STRING_BASE64_ANY = 6,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.InstallResponseRestrictionFlags")]
    public enum InstallResponseRestrictionFlags {
        /// <summary>
        /// No member is 0, so a default value of this enum has no name.
        /// </summary>
        AllowUntrustedCertificate = 2,
    }
}
