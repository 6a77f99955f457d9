using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using CERTENROLLLib;
using ElmerioCertMgr.Exception;
using Microsoft.Win32;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using X509KeyUsageFlags = CERTENROLLLib.X509KeyUsageFlags;

namespace ElmerioCertMgr {
    /// <summary>
    /// Genera claves y solicitudes PKCS#10 en los proveedores criptográficos del equipo e instala certificados.
    /// </summary>
    public class CertificateManager {

        /// <summary>
        /// Donde el sistema registra los proveedores criptográficos instalados: una subclave por proveedor.
        /// </summary>
        private const string PROVIDERS_KEY = @"SOFTWARE\Microsoft\Cryptography\Defaults\Provider";

        private static readonly Lazy<CertificateManager> INSTANCE = new Lazy<CertificateManager>(() => new CertificateManager());

        private CertificateManager() {
        }

        public static CertificateManager Instance {
            get {
                return INSTANCE.Value;
            }
        }

        /// <summary>
        /// Los proveedores registrados en el equipo. El nombre es el de la subclave, o su valor "Name" donde el
        /// registro no conserva las mayúsculas de los nombres de clave (Mono).
        /// </summary>
        public List<ProviderInfo> GetProviders() {
            List<ProviderInfo> providers = new List<ProviderInfo>();
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(PROVIDERS_KEY)) {
                if (root == null) {
                    return providers;
                }
                foreach (string keyName in root.GetSubKeyNames()) {
                    using (RegistryKey key = root.OpenSubKey(keyName)) {
                        providers.Add(new ProviderInfo {
                            Name = (string)key.GetValue("Name", keyName),
                            Type = (X509ProviderType)(int)key.GetValue("Type", 0),
                            ImplementationType = (int)key.GetValue("ImpType", 0),
                            Version = (int)key.GetValue("Version", 0),
                            Valid = key.GetValue("Image Path") != null,
                        });
                    }
                }
            }
            return providers;
        }

        /// <summary>
        /// Genera una clave RSA en un contenedor del proveedor y una solicitud PKCS#10 firmada con ella para
        /// el sujeto y el uso extendido de clave dados.
        /// </summary>
        public string CreateKeyAndP10(string subject, ProviderInfo provider, int keyLength,
                X509PrivateKeyExportFlags exportFlags, X509PrivateKeyUsageFlags usageFlags, X509KeyUsageFlags keyUsage,
                X509PrivateKeyProtection protection, X500NameFlags nameFlags, X509KeySpec keySpec,
                bool userContext, string containerName, string extendedKeyUsage, EncodingType encoding) {
            if (!provider.Valid) {
                throw new CriptoProviderException("The provider " + provider.Name + " can't be loaded.");
            }
            CspParameters parameters = new CspParameters((int)provider.Type, provider.Name, containerName ?? Guid.NewGuid().ToString()) {
                KeyNumber = (int)keySpec,
                Flags = userContext ? CspProviderFlags.NoFlags : CspProviderFlags.UseMachineKeyStore,
            };
            byte[] request;
            try {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(keyLength, parameters) { PersistKeyInCsp = true }) {
                    var keys = DotNetUtilities.GetRsaKeyPair(rsa);
                    var extensions = new X509ExtensionsGenerator();
                    extensions.AddExtension(X509Extensions.ExtendedKeyUsage, false,
                        new ExtendedKeyUsage(new[] { new DerObjectIdentifier(extendedKeyUsage) }));
                    var attributes = new DerSet(new AttributePkcs(PkcsObjectIdentifiers.Pkcs9AtExtensionRequest,
                        new DerSet(extensions.Generate())));
                    request = new Pkcs10CertificationRequest("SHA256WITHRSA", new X509Name(true, subject), keys.Public, attributes, keys.Private).GetEncoded();
                    KeyIndex(rsa.ExportParameters(false).Modulus, parameters);
                }
            } catch (CryptographicException e) {
                throw new CriptoProviderException(e.Message, e);
            }
            return Convert.ToBase64String(request);
        }

        /// <summary>
        /// El certificado en formato PEM.
        /// </summary>
        public string CertificateToPEM(X509Certificate2 certificate) {
            return "-----BEGIN CERTIFICATE-----\r\n"
                + Convert.ToBase64String(certificate.RawData, Base64FormattingOptions.InsertLineBreaks)
                + "\r\n-----END CERTIFICATE-----\r\n";
        }

        /// <summary>
        /// Instala el certificado emitido en el almacén personal del usuario, unido a la clave generada para él.
        /// </summary>
        public void InstallResponse(string response, InstallResponseRestrictionFlags flags, EncodingType encoding) {
            string base64 = response.Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
            X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(base64));
            using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser)) {
                store.Open(OpenFlags.ReadWrite);
                if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count > 0) {
                    throw new CertificateAlreadyInstalledException("The certificate " + certificate.Subject + " is installed already.");
                }
                store.Add(GetCertificateAndKey(certificate));
            }
        }

        /// <summary>
        /// Instala un certificado en el almacén del usuario de ese nombre.
        /// </summary>
        public void InstallCert(StoreName storeName, X509Certificate2 certificate) {
            using (X509Store store = new X509Store(storeName, StoreLocation.CurrentUser)) {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }
        }

        /// <summary>
        /// El certificado con su clave privada, tomada del contenedor donde se generó.
        /// </summary>
        public X509Certificate2 GetCertificateAndKey(X509Certificate2 certificate) {
            RSAParameters publicKey = ((RSA)certificate.PublicKey.Key).ExportParameters(false);
            string record = KeyIndexPath(publicKey.Modulus);
            if (!File.Exists(record)) {
                throw new CertificateRequestNotExistException("There is no key for " + certificate.Subject + " on this machine.");
            }
            string[] container = File.ReadAllLines(record);
            CspParameters parameters = new CspParameters(int.Parse(container[1]), container[0], container[2]) {
                KeyNumber = int.Parse(container[3]),
                Flags = (CspProviderFlags)int.Parse(container[4]) | CspProviderFlags.UseExistingKey,
            };
            try {
                return certificate.CopyWithPrivateKey(new RSACryptoServiceProvider(parameters));
            } catch (CryptographicException e) {
                throw new CertificateRequestNotExistException(e.Message, e);
            }
        }

        /// <summary>
        /// Anota en qué contenedor está la clave de ese módulo, como Windows anota las solicitudes pendientes.
        /// </summary>
        private static void KeyIndex(byte[] modulus, CspParameters parameters) {
            string record = KeyIndexPath(modulus);
            Directory.CreateDirectory(Path.GetDirectoryName(record));
            File.WriteAllLines(record, new[] { parameters.ProviderName, parameters.ProviderType.ToString(),
                parameters.KeyContainerName, parameters.KeyNumber.ToString(), ((int)parameters.Flags).ToString() });
        }

        private static string KeyIndexPath(byte[] modulus) {
            using (SHA1 sha1 = SHA1.Create()) {
                string name = BitConverter.ToString(sha1.ComputeHash(modulus)).Replace("-", "");
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ElmerioCertMgr", "requests", name);
            }
        }
    }
}
