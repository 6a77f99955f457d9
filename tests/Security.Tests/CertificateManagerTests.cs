/*
 * Tests of the certificate manager singleton against a software provider that the constructor
 * writes into the registry before each test. The tests cover listing that provider, making a key
 * and a PKCS#10 with it, installing a certificate issued for that key once, exporting the
 * certificate with its key, refusing a certificate whose key was never made here, and installing a
 * CA certificate in a named store. Certificates are issued locally with BouncyCastle and signed by
 * CA_KEYS, so no service is needed. The "registry" collection makes these classes run one after
 * another instead of in parallel, since they share the registry and the user's certificate stores.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using CERTENROLLLib;
using ElmerioCertMgr;
using ElmerioCertMgr.Exception;
using Microsoft.Win32;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;
using X509KeyUsageFlags = CERTENROLLLib.X509KeyUsageFlags;

namespace Security.Tests {
    [Collection("registry")]
    public class CertificateManagerTests {
        /// <summary>
        /// NewP10 and the other tests pick the provider by this exact name with Single, which
        /// throws if the provider is missing from the list or listed twice.
        /// </summary>
        internal const string PROVIDER = "Microsoft Enhanced Cryptographic Provider v1.0";
        /// <summary>
        /// Made once, when the class is first used, so every certificate from Issue has the same
        /// signing key, and InstallsACACertificateInTheStoreNamed can reuse its public half.
        /// </summary>
        internal static readonly AsymmetricCipherKeyPair CA_KEYS = NewKeys();

        /// <summary>
        /// xUnit makes a new instance for each test, so the registration is rewritten before every
        /// test; CreateSubKey opens a key that already exists, so repeated calls keep a single
        /// entry per name.
        /// </summary>
        public CertificateManagerTests() {
            RegisterProvider(PROVIDER, "rsaenh.dll");
        }

        /// <summary>
        /// Registers a provider as stubs/register-provider.sh does; with no image path it can't be loaded.
        /// </summary>
        internal static void RegisterProvider(string name, string imagePath) {
            TestEnvironment.Ensure();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider\" + name)) {
                key.SetValue("Name", name);
                // Type 1 is the CryptoAPI full RSA provider type, which ListsTheRegisteredProvider
                // expects as XCN_PROV_RSA_FULL, and ImpType 2 marks a software implementation,
                // which it expects as SoftwareDevice; Version 512 is asserted unchanged.
                key.SetValue("Type", 1, RegistryValueKind.DWord);
                key.SetValue("ImpType", 2, RegistryValueKind.DWord);
                key.SetValue("Version", 512, RegistryValueKind.DWord);
                // ProgramTests passes null to register a second provider that has no image, so key
                // generation with it fails.
                if (imagePath != null) {
                    key.SetValue("Image Path", imagePath);
                }
            }
        }

        internal static AsymmetricCipherKeyPair NewKeys() {
            var generator = new RsaKeyPairGenerator();
            // Public exponent 65537, 2048-bit keys, and 80 as the certainty of the prime tests.
            generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(65537), new SecureRandom(), 2048, 80));
            return generator.GenerateKeyPair();
        }

        /// <summary>
        /// keyLength defaults to 2048; AProviderThatFailsRaisesCriptoProviderException passes 100
        /// to make the provider fail. The key can't be exported and has no protection, and the OID
        /// 1.3.6.1.5.5.7.3.2 is the client authentication usage that
        /// MakesAKeyAndAPkcs10ForTheSubjectAndUsage reads back. Callers decode the Base64 result
        /// themselves.
        /// </summary>
        private static string NewP10(string subject, int keyLength = 2048) {
            ProviderInfo provider = CertificateManager.Instance.GetProviders().Single(p => p.Name == PROVIDER);
            return CertificateManager.Instance.CreateKeyAndP10(subject, provider, keyLength,
                X509PrivateKeyExportFlags.XCN_NCRYPT_ALLOW_EXPORT_NONE, X509PrivateKeyUsageFlags.XCN_NCRYPT_ALLOW_USAGES_NONE,
                X509KeyUsageFlags.XCN_CERT_NO_KEY_USAGE, X509PrivateKeyProtection.XCN_NCRYPT_UI_NO_PROTECTION_FLAG,
                X500NameFlags.XCN_CERT_NAME_STR_NONE, X509KeySpec.XCN_AT_KEYEXCHANGE, true, null, "1.3.6.1.5.5.7.3.2",
                EncodingType.XCN_CRYPT_STRING_BASE64);
        }

        /// <summary>
        /// A certificate for that public key, signed by the test's own CA key.
        /// </summary>
        internal static X509Certificate2 Issue(string subject, AsymmetricKeyParameter publicKey) {
            var generator = new X509V3CertificateGenerator();
            // A serial taken from the clock's ticks, which are always positive.
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            generator.SetIssuerDN(new X509Name("CN=Test CA"));
            // With true, the parts are encoded in the reverse of their written order, so the last
            // part written comes first in the encoding.
            generator.SetSubjectDN(new X509Name(true, subject));
            // Starts a day back, so a clock that runs a little behind still finds the certificate
            // valid.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(publicKey);
            // Signed with SHA-256 by CA_KEYS, while the issuer name is always "CN=Test CA". The
            // certificate is built from its DER bytes alone, so it carries no private key.
            return new X509Certificate2(generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", CA_KEYS.Private)).GetEncoded());
        }

        /// <summary>
        /// Searches the current user's store read-only by thumbprint with validOnly false, so an
        /// untrusted or expired certificate still counts as present.
        /// </summary>
        internal static bool InStore(StoreName name, X509Certificate2 certificate) {
            using (var store = new X509Store(name, StoreLocation.CurrentUser)) {
                store.Open(OpenFlags.ReadOnly);
                return store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count > 0;
            }
        }

        [Fact]
        public void ListsTheRegisteredProvider() {
            ProviderInfo provider = CertificateManager.Instance.GetProviders().Single(p => p.Name == PROVIDER);
            Assert.Equal(X509ProviderType.XCN_PROV_RSA_FULL, provider.Type);
            Assert.True(provider.Valid);
            Assert.True(provider.SoftwareDevice);
            Assert.False(provider.HardwareDevice || provider.Removable || provider.SmartCard);
            Assert.Equal(512, provider.Version);
        }

        /// <summary>
        /// The request must verify with its own public key. BouncyCastle prints the name in
        /// encoding order, so the expected string shows that the subject was stored in the reverse
        /// of the order it was written.
        /// </summary>
        [Fact]
        public void MakesAKeyAndAPkcs10ForTheSubjectAndUsage() {
            var request = new Pkcs10CertificationRequest(Convert.FromBase64String(NewP10("CN=Juan Pereira, C=UY")));
            Assert.True(request.Verify());
            Assert.Equal("C=UY,CN=Juan Pereira", request.GetCertificationRequestInfo().Subject.ToString());
            var extensions = request.GetRequestedExtensions();
            // The only usage expected is client authentication, the OID that NewP10 passes.
            Assert.Equal(new[] { KeyPurposeID.id_kp_clientAuth }, ExtendedKeyUsage.GetInstance(extensions.GetExtensionParsedValue(X509Extensions.ExtendedKeyUsage)).GetAllUsages());
        }

        [Fact]
        public void InstallsTheIssuedCertificateWithItsKeyOnce() {
            var request = new Pkcs10CertificationRequest(Convert.FromBase64String(NewP10("CN=Ana Rodriguez, O=Ejemplo, C=UY")));
            // Issued for the public key of the pending request, so InstallResponse can match it to
            // the key that NewP10 made.
            X509Certificate2 certificate = Issue("CN=Ana Rodriguez, O=Ejemplo, C=UY", request.GetPublicKey());
            string pem = CertificateManager.Instance.CertificateToPEM(certificate);
            CertificateManager.Instance.InstallResponse(pem, InstallResponseRestrictionFlags.AllowUntrustedCertificate, EncodingType.XCN_CRYPT_STRING_BASE64_ANY);
            Assert.True(InStore(StoreName.My, certificate));
            // A second install of the same PEM must fail with this exception and not install the
            // certificate twice.
            Assert.Throws<CertificateAlreadyInstalledException>(() => CertificateManager.Instance.InstallResponse(pem,
                InstallResponseRestrictionFlags.AllowUntrustedCertificate, EncodingType.XCN_CRYPT_STRING_BASE64_ANY));

            // HasPrivateKey proves that GetCertificateAndKey joined the installed certificate to
            // its key. Opening the PFX with a wrong password must throw.
            byte[] pfx = CertificateManager.Instance.GetCertificateAndKey(certificate).Export(X509ContentType.Pfx, "s3cret");
            var opened = new X509Certificate2(pfx, "s3cret");
            Assert.True(opened.HasPrivateKey);
            Assert.Equal(certificate.Thumbprint, opened.Thumbprint);
            Assert.Throws<CryptographicException>(() => new X509Certificate2(pfx, "wrong"));
        }

        [Fact]
        public void RefusesACertificateWhoseKeyThisMachineNeverMade() {
            // The key pair comes from BouncyCastle and not from the manager, so no pending request
            // matches it; the exception is expected and the certificate must not reach the
            // personal store.
            X509Certificate2 foreign = Issue("CN=Someone Else", NewKeys().Public);
            Assert.Throws<CertificateRequestNotExistException>(() => CertificateManager.Instance.InstallResponse(
                CertificateManager.Instance.CertificateToPEM(foreign), InstallResponseRestrictionFlags.AllowUntrustedCertificate,
                EncodingType.XCN_CRYPT_STRING_BASE64_ANY));
            Assert.False(InStore(StoreName.My, foreign));
        }

        [Fact]
        public void InstallsACACertificateInTheStoreNamed() {
            // Installed in Root and checked absent from the intermediate CA store, which shows
            // that the store argument decides where the certificate goes.
            X509Certificate2 ca = Issue("CN=Some Root", CA_KEYS.Public);
            CertificateManager.Instance.InstallCert(StoreName.Root, ca);
            Assert.True(InStore(StoreName.Root, ca));
            Assert.False(InStore(StoreName.CertificateAuthority, ca));
        }

        [Fact]
        public void AProviderThatFailsRaisesCriptoProviderException() {
            // A 100-bit key, which the test expects the provider to reject; the manager must
            // report that failure as CriptoProviderException.
            Assert.Throws<CriptoProviderException>(() => NewP10("CN=Short Key", 100));
        }
    }
}
