using System;
using System.Collections.Generic;
using System.Linq;
using EvroLorWSProxy.dataType;
using EvroLorWSProxy.exception;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Pkcs;
using Xunit;
using Proxy = EvroLorProxy.proxy.EvroLorWSProxy;

namespace Security.Tests {
    [Collection("registry")]
    public class EvroLorWSProxyTests : IClassFixture<PKIServicesStandIn> {
        private readonly PKIServicesStandIn service;

        public EvroLorWSProxyTests(PKIServicesStandIn service) {
            this.service = service;
            // NothingListeningIsASoapException leaves the setting on port 1, and xUnit runs the
            // tests in no fixed order.
            PKIServicesStandIn.PointAt(service.Endpoint + "?wsdl");
        }

        /// <summary>
        /// A fresh BouncyCastle key and a PKCS#10 with an empty attribute set, sent as bare Base64
        /// DER without PEM header lines; ProgramTests also uses it to upload keys made outside the
        /// program.
        /// </summary>
        internal static string Pkcs10(string subject) {
            var keys = CertificateManagerTests.NewKeys();
            return Convert.ToBase64String(new Pkcs10CertificationRequest("SHA256WITHRSA", new X509Name(subject), keys.Public, new Org.BouncyCastle.Asn1.DerSet(), keys.Private).GetEncoded());
        }

        [Fact]
        public void ReadsARequestItsFieldsAndItsProviders() {
            CertificateRequest request = Proxy.Instance.GetCertificateRequest("REQ-1001");
            Assert.Equal(1001, request.Id);
            Assert.Equal("DNI", request.DocumentType);
            Assert.Equal("CN=Juan Carlos Pereira Silva, SERIALNUMBER=DNI12345678, C=UY", request.Subject);
            Dictionary<string, bool> fields = Proxy.Instance.ShowFieldsByRequest("REQ-1001");
            Assert.True(fields["EMAIL"]);
            Assert.False(fields["TELEFONO"]);
            Assert.Equal(new[] { "Microsoft Enhanced Cryptographic Provider v1.0", "Microsoft Base Smart Card Crypto Provider" },
                Proxy.Instance.GetProviders("REQ-1001").Select(p => p.InternalName));
        }

        [Fact]
        public void ServesEachCACertificate() {
            var home = Proxy.Instance.GetRootCertificate(CAType.HOME);
            var root = Proxy.Instance.GetRootCertificate(CAType.COMCERTE_SHA256);
            var legacy = Proxy.Instance.GetRootCertificate(CAType.PKI_COMCERTE_SHA1);
            Assert.Equal(root.Subject, home.Issuer);
            Assert.Equal(root.Subject, root.Issuer);
            Assert.Equal(legacy.Subject, legacy.Issuer);
            Assert.NotEqual(root.Subject, legacy.Subject);
        }

        [Fact]
        public void IssuesACertificateForThePkcs10AndThenRefusesTheRequest() {
            string subject = "CN=Ana Rodriguez, O=Ejemplo S.A., OU=Sistemas, C=UY";
            // GetCertificate must return at once, so this code's request is issued immediately on
            // upload. After the upload, both reading the request and uploading again must fault as
            // AlreadyGeneratedKeys.
            Proxy.Instance.UpdatePKCS10("REQ-1002", Pkcs10(subject));
            var certificate = Proxy.Instance.GetCertificate("REQ-1002");
            Assert.Contains("CN=Ana Rodriguez", certificate.Subject);
            Assert.Equal(Proxy.Instance.GetRootCertificate(CAType.HOME).Subject, certificate.Issuer);
            Assert.Throws<AlreadyGeneratedKeysException>(() => Proxy.Instance.GetCertificateRequest("REQ-1002"));
            Assert.Throws<AlreadyGeneratedKeysException>(() => Proxy.Instance.UpdatePKCS10("REQ-1002", Pkcs10(subject)));
        }

        [Fact]
        public void FaultsBecomeTheirExceptions() {
            Assert.Throws<InvalidCodeException>(() => Proxy.Instance.GetCertificateRequest("NO-SUCH-CODE"));
            // REQ-1003 is not issued on upload, so it has no certificate either before or after
            // its PKCS#10 is stored.
            Assert.Throws<CertificateNotIssuedException>(() => Proxy.Instance.GetCertificate("REQ-1003"));
            Proxy.Instance.UpdatePKCS10("REQ-1003", Pkcs10("CN=Pedro Gomez, C=UY"));
            Assert.Throws<CertificateNotIssuedException>(() => Proxy.Instance.GetCertificate("REQ-1003"));
            // "not a request" is not valid Base64, so the service faults as InvalidPKCS10. IsType
            // requires the base PKIServicesException itself and not a subclass. The fault comes
            // before any state is saved, so REQ-1001 stays open for the other tests.
            PKIServicesException invalid = Assert.ThrowsAny<PKIServicesException>(() => Proxy.Instance.UpdatePKCS10("REQ-1001", "not a request"));
            Assert.IsType<PKIServicesException>(invalid);
        }

        [Fact]
        public void NothingListeningIsASoapException() {
            // Nothing listens on port 1, so the connection fails, and the proxy must report that
            // as SOAPException.
            PKIServicesStandIn.PointAt("http://127.0.0.1:1/pki/PKIServices?wsdl");
            Assert.Throws<SOAPException>(() => Proxy.Instance.GetProviders("REQ-1001"));
        }
    }
}
