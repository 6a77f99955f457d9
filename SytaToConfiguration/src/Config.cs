/*
 * Seeds default settings into the registry on first run and reads them back through the
 * RegistryController singleton. Init writes the service endpoint and logger values, and the
 * properties call the registry on each access.
 */
using System;
using System.Collections.Generic;
using ObdeNia.regitry;

namespace SytaTo.Configuration
{
    public class Config
    {
        private const string APP_NAME = "Tallaro PKI Client";
        /// <summary>
        /// Logger settings sit in a sub-register under the application register, named with a
        /// backslash path.
        /// </summary>
        private const string APP_LOGGER = APP_NAME + "\\logger";

        private const string KEY_FIRST_EXECUTION = "First Execution";
        private const string KEY_SERVICE_ENDPOINT = "Service Endpoint";
        private const string DEFAULT_SERVICE_ENDPOINT = "https://pki.service.example/pki/PKIServices?wsdl";

        private const string KEY_LOG = "logger";
        private const string KEY_FILE_LOG = "default_file";
        private const string DEFAULT_LOG_DIRECTORY = "%APPDATA%\\Tallaro\\Cliente PKI";
        private const string DEFAULT_LOG_FILE_NAME = "app.log";
        /// <summary>
        /// The %APPDATA% token is stored as literal text, and this class never expands it.
        /// </summary>
        private const string DEFAULT_FILE_LOG = DEFAULT_LOG_DIRECTORY + "\\" + DEFAULT_LOG_FILE_NAME;

        private const string KEY_LOG_LEVEL = "default_level";
        private const string DEFAULT_LOG_LEVEL = "debug";


        private Config() { }
        public static Config Instance { get { return INSTANCE.Value; } }
        public void Init()
        {
            var registry = RegistryController.Instance;
            // Defaults are written only when the base register is absent, so an existing register
            // with missing values stays unfilled.
            if (false == registry.ExistAppBaseRegister(APP_NAME))
            {
              
                registry.CreateAppBaseRegister(APP_NAME);
                registry.Write(APP_NAME, KEY_SERVICE_ENDPOINT, DEFAULT_SERVICE_ENDPOINT);
              
                registry.CreateAppBaseRegister(APP_LOGGER);
                registry.Write(APP_LOGGER, KEY_LOG_LEVEL, DEFAULT_LOG_LEVEL);
                registry.Write(APP_LOGGER, KEY_FILE_LOG, DEFAULT_FILE_LOG);
            }
        }

        public string TallaroServerWSDL
        {
            get { return RegistryController.Instance.Read(APP_NAME, KEY_SERVICE_ENDPOINT); }
        }

        public Dictionary<string, string> LoggerConfig { get { return RegistryController.Instance.ReadAll(APP_LOGGER); } }

        /// <summary>
        /// Lazy builds the single Config once, thread-safely, on the first Instance access.
        /// </summary>
        private static readonly Lazy<Config> INSTANCE = new Lazy<Config>(() => { return new Config(); });
    }
}
