/*
 * Holds the data that the wizard steps share in one lazily created singleton: the request id, the
 * certificate request, the providers the server allows, the chosen provider and the installed
 * certificate. Each property is a plain get/set with no checks, so values stay null until a step
 * assigns them. GetProviderList joins the server-allowed providers with the providers installed on
 * this machine to fill a selection list.
 */
using System;
using System.Collections.Generic;
using EvroLorWSProxy.dataType;
using ElmerioCertMgr;
using ObdeNia.logger;
using ObdeNia.ui;

namespace EvroLor.Components.RequestWizard
{
    partial class RequestWizardModel
    {
        private static readonly Logger LOGGER = LoggerFactory.Instance.GetLogger(typeof(RequestWizardModel));
        private static readonly Lazy<RequestWizardModel> INSTANCE = new Lazy<RequestWizardModel>(() => new RequestWizardModel());

        private String requestId = null;
        private CertificateRequest certificateRequest = null;
        private Dictionary<String, CryptoProvider> enableProviders = null;
        private System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = null;
        private ProviderInfo selectProvider = null;

        private RequestWizardModel()
        {

        }

        public static RequestWizardModel Instance
        {
            get
            {
                return INSTANCE.Value;
            }
        }

        public String RequestId { get => requestId; set => requestId = value; }
        public CertificateRequest CertificateRequest { get => certificateRequest; set => certificateRequest = value; }
        public Dictionary<string, CryptoProvider> EnableProviders { get => enableProviders; set => enableProviders = value; }
        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate { get => certificate; set => certificate = value; }

        public ProviderInfo SelectProvider { get => selectProvider; set => selectProvider = value; }

        /// <summary>
        /// Returns one item per local provider of type XCN_PROV_RSA_FULL whose name is also a key
        /// of EnableProviders, shown with the server's display name and holding the local
        /// ProviderInfo as its value. EnableProviders must already be set, normally by
        /// LoadProvider, because it is read without a null check. If none match, the list is empty.
        /// </summary>
        public List<ComboBoxItem> GetProviderList()
        {
            List<ComboBoxItem> combo = new List<ComboBoxItem>();
            foreach (ElmerioCertMgr.ProviderInfo pi in CertificateManager.Instance.GetProviders())
            {
                if (pi.Type == CERTENROLLLib.X509ProviderType.XCN_PROV_RSA_FULL)
                {
                    LOGGER.Info("Local provider: " + pi.Name + " ("+ EnableProviders.ContainsKey(pi.Name) + ")");
                    // Matching is by exact key: the local provider name must equal the server's
                    // internal name.
                    if (EnableProviders.ContainsKey(pi.Name))
                    {
                        // Ok se puede usar este proveedor
                        CryptoProvider provider = EnableProviders[pi.Name];
                        ComboBoxItem item = new ComboBoxItem();
                        item.Name = provider.DisplayName;
                        item.Value = pi;
                        combo.Add(item);
                    }
                }
            }
            return combo;
        }

    }
}
