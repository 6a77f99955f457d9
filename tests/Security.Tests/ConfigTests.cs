/*
 * Checks the program's settings in the registry. After its key is deleted, Init seeds the service
 * address and the logger defaults. A second Init keeps a value written in the meantime and doesn't
 * reset it. The logger, configured from those settings, writes to the file they name, with
 * %APPDATA% expanded.
 */
using System;
using System.IO;
using Microsoft.Win32;
using ObdeNia.logger;
using ObdeNia.regitry;
using SytaTo.Configuration;
using Xunit;

namespace Security.Tests {
    [Collection("registry")]
    public class ConfigTests {
        public ConfigTests() {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void InitSeedsSettingsOnceAndTheLoggerReadsThem() {
            // false: a missing key is not an error, so the test also works on a clean machine.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Elmerio\Tallaro PKI Client", false);
            Config.Instance.Init();
            Assert.Equal("https://pki.service.example/pki/PKIServices?wsdl", Config.Instance.TallaroServerWSDL);
            var logger = Config.Instance.LoggerConfig;
            Assert.Equal("debug", logger["default_level"]);
            Assert.Equal(@"%APPDATA%\Tallaro\Cliente PKI\app.log", logger["default_file"]);

            RegistryController.Instance.Write("Tallaro PKI Client", "Service Endpoint", "http://127.0.0.1:1/changed?wsdl");
            // The written endpoint must survive Init, so Init seeds values only where they are
            // missing.
            Config.Instance.Init();
            Assert.Equal("http://127.0.0.1:1/changed?wsdl", Config.Instance.TallaroServerWSDL);

            RegistryController.Instance.Write(@"Tallaro PKI Client\logger", "default_file", @"%APPDATA%\Tallaro\Cliente PKI\config.log");
            LoggerFactory.Instance.Configure(Config.Instance.LoggerConfig);
            LoggerFactory.Instance.GetLogger(typeof(ConfigTests)).Debug("configured");
            // The same path the registry value names, with %APPDATA% expanded from the
            // environment.
            string log = Path.Combine(Environment.GetEnvironmentVariable("APPDATA"), "Tallaro", "Cliente PKI", "config.log");
            Assert.Contains("] DEBUG [Security.Tests.ConfigTests] ", File.ReadAllText(log));
        }
    }
}
