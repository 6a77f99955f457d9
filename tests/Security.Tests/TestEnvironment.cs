using System;
using System.IO;

namespace Security.Tests {
    /// <summary>
    /// Points Mono's registry (MONO_REGISTRY_PATH), key containers and certificate stores (XDG_CONFIG_HOME)
    /// and %APPDATA% at folders of this test run, before any test touches them.
    /// </summary>
    internal static class TestEnvironment {
        internal static readonly string Root = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment() {
            foreach (var name in new[] { "MONO_REGISTRY_PATH", "XDG_CONFIG_HOME", "APPDATA" }) {
                string dir = Path.Combine(Root, name);
                Directory.CreateDirectory(dir);
                Environment.SetEnvironmentVariable(name, dir);
            }
            Directory.CreateDirectory(Path.Combine(Root, "APPDATA", "Tallaro", "Cliente PKI"));
        }

        internal static void Ensure() {
        }
    }
}
