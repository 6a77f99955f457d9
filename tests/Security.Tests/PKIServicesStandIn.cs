using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ObdeNia.regitry;
using SytaTo.Configuration;

namespace Security.Tests {
    /// <summary>
    /// Starts the PKI services stand-in (stubs/PKIServices) on a free loopback port with a state folder of
    /// its own, and points the program's "Service Endpoint" setting at it.
    /// </summary>
    public sealed class PKIServicesStandIn : IDisposable {
        private readonly Process process;
        internal readonly string Endpoint;

        public PKIServicesStandIn() {
            TestEnvironment.Ensure();
            // Port 0 lets the system choose a free loopback port; the probe is stopped to free
            // that port for the child process.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            string configuration = new DirectoryInfo(bin).Parent.Name;
            string dll = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", "..", "stubs", "PKIServices", "bin", configuration, "net10.0", "PKIServices.dll"));
            // One folder per port, so a new port starts with no state and new CA files.
            string state = Path.Combine(TestEnvironment.Root, "pki-state-" + port);
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {port} \"{state}\"") {
                UseShellExecute = false, RedirectStandardOutput = true,
            });
            process.StandardOutput.ReadLine();
            Endpoint = $"http://127.0.0.1:{port}/pki/PKIServices";
            PointAt(Endpoint + "?wsdl");
        }

        /// <summary>
        /// Init comes first because Write throws AppRegistryNotFoundException while the application
        /// key doesn't exist.
        /// </summary>
        internal static void PointAt(string url) {
            Config.Instance.Init();
            RegistryController.Instance.Write("Tallaro PKI Client", "Service Endpoint", url);
        }

        /// <summary>
        /// Waits for the exit after the kill, so the process is gone when the next class starts its
        /// own.
        /// </summary>
        public void Dispose() {
            process.Kill();
            process.WaitForExit();
        }
    }
}
