/*
 * A single shared SOAP 1.1 client for the PKI services. Each operation pairs a method marked with
 * SoapDocumentMethod, which names the message elements, with an optional typed wrapper. The
 * wrappers turn raw bytes into X509Certificate2 objects and field arrays into a dictionary. Every
 * marked method goes through Call, which sets Url from configuration, invokes the operation by
 * method name, returns the first result and maps failures to the two exception families.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using EvroLorWSProxy.dataType;
using CertificateRequest = EvroLorWSProxy.dataType.CertificateRequest;
using EvroLorWSProxy.exception;
using ObdeNia.enums;
using SytaTo.Configuration;

namespace EvroLorProxy.proxy {
    /// <summary>
    /// Cliente SOAP 1.1 de los servicios PKI.
    /// </summary>
    [WebServiceBinding(Name = "PKIServicesBinding", Namespace = NAMESPACE)]
    public class EvroLorWSProxy : SoapHttpClientProtocol {

        /// <summary>
        /// Espacio de nombres de los mensajes y de los códigos de error del servicio.
        /// </summary>
        public const string NAMESPACE = "urn:pki-services";

        /// <summary>
        /// Lazy builds the instance on first access, once even with concurrent callers. All callers
        /// then share one client, including the Url that each call sets.
        /// </summary>
        private static readonly Lazy<EvroLorWSProxy> INSTANCE = new Lazy<EvroLorWSProxy>(() => new EvroLorWSProxy());

        /// <summary>
        /// The private constructor makes Instance the only way to get a client.
        /// </summary>
        private EvroLorWSProxy() {
        }

        public static EvroLorWSProxy Instance {
            get {
                return INSTANCE.Value;
            }
        }

        /// <summary>
        /// Dirección del WSDL del servicio, tal como está en la configuración.
        /// </summary>
        public string ServicesURL {
            get {
                // The address is read from configuration on every access, so each call uses the
                // current setting.
                return Config.Instance.TallaroServerWSDL;
            }
        }

        [SoapDocumentMethod(NAMESPACE + "/GetCertificateRequest", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public CertificateRequest GetCertificateRequest(string requestId) {
            // nameof passes the C# method name, which Invoke uses to find this method and its SOAP
            // attribute.
            return (CertificateRequest)Call(nameof(GetCertificateRequest), requestId);
        }

        /// <summary>
        /// Campos de la solicitud y si se muestran o no.
        /// </summary>
        public Dictionary<string, bool> ShowFieldsByRequest(string requestId) {
            Dictionary<string, bool> fields = new Dictionary<string, bool>();
            foreach (ShowField field in ShowFields(requestId)) {
                // The indexer is used rather than Add, so a repeated key does not throw and the
                // last entry wins. For example, ("email", true) followed by ("email", false)
                // stores false.
                fields[field.Key] = field.Shown;
            }
            return fields;
        }

        [SoapDocumentMethod(NAMESPACE + "/ShowFieldsByRequest", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE,
            RequestElementName = "ShowFieldsByRequest", ResponseElementName = "ShowFieldsByRequestResponse")]
        [return: XmlArray("ShowFieldsByRequestResult")]
        public ShowField[] ShowFields(string requestId) {
            // The C# name ShowFields differs from the operation. RequestElementName and
            // ResponseElementName pin the wire names, and XmlArray names the result element.
            return (ShowField[])Call(nameof(ShowFields), requestId);
        }

        [SoapDocumentMethod(NAMESPACE + "/GetProviders", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public CryptoProvider[] GetProviders(string requestId) {
            return (CryptoProvider[])Call(nameof(GetProviders), requestId);
        }

        public X509Certificate2 GetRootCertificate(CAType caType) {
            // The enum's StringValue attribute supplies the text that is sent. For example,
            // CAType.COMCERTE_SHA256 sends "COMCERTE_SHA256".
            return new X509Certificate2(RootCertificate(caType.GetAttribute<StringValue>().Value));
        }

        [SoapDocumentMethod(NAMESPACE + "/GetRootCertificate", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE,
            RequestElementName = "GetRootCertificate", ResponseElementName = "GetRootCertificateResponse")]
        [return: XmlElement("GetRootCertificateResult", DataType = "base64Binary")]
        public byte[] RootCertificate(string caType) {
            // With DataType set to base64Binary, the serializer decodes the response element into
            // these bytes.
            return (byte[])Call(nameof(RootCertificate), caType);
        }

        [SoapDocumentMethod(NAMESPACE + "/UpdatePKCS10", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public void UpdatePKCS10(string requestId, string pkcs10) {
            // The operation returns nothing, so Call's result, null when the result array is
            // empty, is discarded.
            Call(nameof(UpdatePKCS10), requestId, pkcs10);
        }

        public X509Certificate2 GetCertificate(string requestId) {
            // The X509Certificate2 constructor parses the bytes and throws CryptographicException
            // if they are not a certificate.
            return new X509Certificate2(Certificate(requestId));
        }

        [SoapDocumentMethod(NAMESPACE + "/GetCertificate", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE,
            RequestElementName = "GetCertificate", ResponseElementName = "GetCertificateResponse")]
        [return: XmlElement("GetCertificateResult", DataType = "base64Binary")]
        public byte[] Certificate(string requestId) {
            return (byte[])Call(nameof(Certificate), requestId);
        }

        /// <summary>
        /// Invoca una operación en el endpoint configurado (la dirección sin "?wsdl"). Los errores propios
        /// del servicio pasan a PKIServicesException; no llegar al servicio, a SOAPException.
        /// </summary>
        private object Call(string method, params object[] parameters) {
            // Url is reassigned before every call. Replace removes every "?wsdl" in the configured
            // address, not only a trailing one.
            Url = ServicesURL.Replace("?wsdl", "");
            try {
                object[] results = Invoke(method, parameters);
                // An operation with no result values, such as UpdatePKCS10, yields null here.
                return results.Length > 0 ? results[0] : null;
            } catch (SoapException e) when (e.Code.Namespace == NAMESPACE) {
                // The fault code's local name chooses the subclass. "InvalidCode",
                // "AlreadyGeneratedKeys" and "CertificateNotIssued" get their own types, and any
                // other code gets the base PKIServicesException.
                throw PKIServicesException.FromFault(e.Code.Name, e.Message, e);
            } catch (Exception e) when (e is SoapException || e is WebException || e is InvalidOperationException) {
                // Network errors (WebException) and InvalidOperationException are wrapped here
                // with their message, and the original is kept as the inner exception. Exceptions
                // of any other type propagate unchanged.
                throw new SOAPException(e.Message, e);
            }
        }
    }
}
