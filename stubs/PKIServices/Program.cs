// Stand-in for the PKI web service that the client talks to, which can't be had here. A small working
// SOAP 1.1 service on 127.0.0.1: it serves the requests of requests.json, keeps each request's state and
// its own CA in a folder, and issues real X.509 certificates for the PKCS#10 it receives.
// Usage: PKIServices <port> <state folder> [requests file]
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

const string NS = "urn:pki-services";
XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
XNamespace pki = NS;

int port = int.Parse(args[0]);
string stateDir = Directory.CreateDirectory(args[1]).FullName;
string dataFile = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "requests.json");
var requests = JsonNode.Parse(File.ReadAllText(dataFile)).AsArray().ToDictionary(r => (string)r["code"], r => r.AsObject());
string statePath = Path.Combine(stateDir, "state.json");
var state = File.Exists(statePath) ? JsonNode.Parse(File.ReadAllText(statePath)).AsObject() : new JsonObject();

// The CA of its own, made on the first start: two roots and the issuing CA (HOME) under the first root; .NET
// signs no certificate with SHA-1, so all three are signed with SHA-256 whatever their names say.
X509Certificate2 LoadOrMakeCA(string name, X509Certificate2 issuer) {
    string path = Path.Combine(stateDir, name + ".pfx");
    if (File.Exists(path)) {
        return X509CertificateLoader.LoadPkcs12FromFile(path, null, X509KeyStorageFlags.Exportable);
    }
    using RSA key = RSA.Create(2048);
    var request = new CertificateRequest("CN=" + name + " Test CA, O=PKI Services stand-in", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
    request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
    request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
    DateTimeOffset now = DateTimeOffset.UtcNow.AddDays(-1);
    X509Certificate2 ca = issuer == null
        ? request.CreateSelfSigned(now, now.AddYears(10))
        : request.Create(issuer, now, now.AddYears(5), RandomNumberGenerator.GetBytes(16)).CopyWithPrivateKey(key);
    File.WriteAllBytes(path, ca.Export(X509ContentType.Pfx));
    return X509CertificateLoader.LoadPkcs12FromFile(path, null, X509KeyStorageFlags.Exportable);
}
var root = LoadOrMakeCA("COMCERTE_SHA256", null);
var cas = new Dictionary<string, X509Certificate2> {
    ["COMCERTE_SHA256"] = root,
    ["PKI_COMCERTE_SHA1"] = LoadOrMakeCA("PKI_COMCERTE_SHA1", null),
    ["HOME"] = LoadOrMakeCA("HOME", root),
};

string Issue(string pkcs10) {
    byte[] der = Convert.FromBase64String(pkcs10.Replace("-----BEGIN NEW CERTIFICATE REQUEST-----", "")
        .Replace("-----END NEW CERTIFICATE REQUEST-----", "").Replace("-----BEGIN CERTIFICATE REQUEST-----", "")
        .Replace("-----END CERTIFICATE REQUEST-----", ""));
    var request = CertificateRequest.LoadSigningRequest(der, HashAlgorithmName.SHA256, CertificateRequestLoadOptions.UnsafeLoadCertificateExtensions, RSASignaturePadding.Pkcs1);
    DateTimeOffset now = DateTimeOffset.UtcNow.AddMinutes(-5);
    using X509Certificate2 certificate = request.Create(cas["HOME"], now, now.AddYears(2), RandomNumberGenerator.GetBytes(16));
    return Convert.ToBase64String(certificate.RawData);
}

// One operation: the result's content, or a fault code of the service.
object Handle(string operation, Dictionary<string, string> p) {
    if (operation == "GetRootCertificate") {
        return cas.TryGetValue(p["caType"], out var ca) ? Convert.ToBase64String(ca.RawData) : Fault("UnknownCA", "Unknown CA " + p["caType"]);
    }
    if (!requests.TryGetValue(p["requestId"], out var request)) {
        return Fault("InvalidCode", "Unknown request code");
    }
    var own = state[p["requestId"]]?.AsObject();
    switch (operation) {
        case "GetCertificateRequest":
            if (own != null) {
                return Fault("AlreadyGeneratedKeys", "The keys of this request were generated already");
            }
            return request["data"].AsObject().Select(f => new XElement(pki + f.Key, f.Value.ToString()));
        case "ShowFieldsByRequest":
            return request["fields"].AsObject().Select(f => new XElement(pki + "ShowField",
                new XElement(pki + "Key", f.Key), new XElement(pki + "Shown", (bool)f.Value ? "true" : "false")));
        case "GetProviders":
            return request["providers"].AsArray().Select(f => new XElement(pki + "CryptoProvider",
                new XElement(pki + "InternalName", (string)f["internalName"]), new XElement(pki + "DisplayName", (string)f["displayName"])));
        case "UpdatePKCS10":
            if (own != null) {
                return Fault("AlreadyGeneratedKeys", "The keys of this request were generated already");
            }
            own = new JsonObject { ["pkcs10"] = p["pkcs10"] };
            try {
                if ((string)request["issue"] == "immediate") {
                    own["certificate"] = Issue(p["pkcs10"]);
                }
            } catch (Exception e) when (e is FormatException || e is CryptographicException) {
                return Fault("InvalidPKCS10", e.Message);
            }
            state[p["requestId"]] = own;
            File.WriteAllText(statePath, state.ToJsonString());
            return null;
        case "GetCertificate":
            return own?["certificate"] == null ? Fault("CertificateNotIssued", "The certificate is not issued yet") : (string)own["certificate"];
        default:
            return Fault("UnknownOperation", "Unknown operation " + operation);
    }
}

XElement Fault(string code, string message) =>
    new XElement(soap + "Fault", new XAttribute(XNamespace.Xmlns + "pki", NS),
        new XElement("faultcode", "pki:" + code), new XElement("faultstring", message));

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/pki/PKIServices/");
listener.Start();
Console.WriteLine($"PKI services stand-in listening on http://127.0.0.1:{port}/pki/PKIServices");
while (true) {
    var context = listener.GetContext();
    XElement body;
    try {
        var operation = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().First();
        var parameters = operation.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
        string name = operation.Name.LocalName;
        object result = Handle(name, parameters);
        body = result as XElement ?? new XElement(pki + (name + "Response"), result == null ? null : new XElement(pki + (name + "Result"), result));
    } catch (Exception e) when (e is System.Xml.XmlException || e is KeyNotFoundException || e is InvalidOperationException || e is NullReferenceException) {
        body = new XElement(soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
    }
    Console.WriteLine(context.Request.HttpMethod + " " + body.Name.LocalName);
    context.Response.StatusCode = body.Name == soap + "Fault" ? 500 : 200;
    context.Response.ContentType = "text/xml; charset=utf-8";
    byte[] bytes = Encoding.UTF8.GetBytes(new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap.NamespaceName),
        new XElement(soap + "Body", body))).ToString(SaveOptions.DisableFormatting));
    context.Response.OutputStream.Write(bytes);
    context.Response.Close();
}
