/*
 * Tests of the shared utility library: the Base64 extension methods on Encoding, the logger
 * factory's per-class files and levels, the registry controller's errors for a missing application
 * key or value, and reading a string attribute from an enum member. Each test calls
 * TestEnvironment.Ensure through the constructor before touching the registry or %APPDATA%.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;
using ObdeNia.encoding;
using ObdeNia.enums;
using ObdeNia.logger;
using ObdeNia.regitry;
using Xunit;

namespace Security.Tests {
    [Collection("registry")]
    public class ObdeNiaTests {
        public ObdeNiaTests() {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void Base64RoundTripsTextInItsCodePageAndRejectsBadInput() {
            // Code page 28591 is ISO-8859-1, one byte per character, so the 9 characters give 9
            // bytes and 12 Base64 characters.
            Encoding latin1 = Encoding.GetEncoding(28591);
            string encoded = latin1.EncodeBase64("año ñandú");
            Assert.Equal("YfFvIPFhbmT6", encoded);
            latin1.DecodeBase64(encoded, out string text);
            Assert.Equal("año ñandú", text);
            latin1.DecodeBase64(encoded, out byte[] bytes);
            Assert.Equal(latin1.GetBytes("año ñandú"), bytes);
            // Null input encodes to null, but decoding null throws.
            Assert.Null(latin1.EncodeBase64(null));
            Assert.Throws<Base64EncodingException>(() => latin1.DecodeBase64(null, out string _));
            // Both overloads reject the character '*' with the library's own exception instead of
            // the framework's FormatException.
            Assert.Throws<Base64EncodingException>(() => latin1.DecodeBase64("no*base64", out string _));
            Assert.Throws<Base64EncodingException>(() => latin1.DecodeBase64("no*base64", out byte[] _));
        }

        [Fact]
        public void LoggerWritesItsFormatAtItsLevelAndNotBelow() {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("APPDATA"), "logs");
            Directory.CreateDirectory(dir);
            // Entries keyed by a class's full name plus "_file" or "_level" override the defaults
            // for that class: this class logs at info to own.log, and any other class, Base64
            // here, logs at warn to default.log. The forward slashes and %APPDATA% are left for
            // the factory to resolve.
            LoggerFactory.Instance.Configure(new Dictionary<string, string> {
                { "default_file", "%APPDATA%/logs/default.log" },
                { "default_level", "warn" },
                { typeof(ObdeNiaTests).FullName + "_file", "%APPDATA%/logs/own.log" },
                { typeof(ObdeNiaTests).FullName + "_level", "info" },
            });
            Logger own = LoggerFactory.Instance.GetLogger(typeof(ObdeNiaTests));
            Logger other = LoggerFactory.Instance.GetLogger(typeof(Base64));
            own.Info("info line");
            own.Debug("debug line");
            other.Warn("warn line");
            other.Info("hidden line");
            // Expected: own.log gets the info and error lines but not the debug line, and
            // default.log gets the warning but not the info line.
            own.Error("error line", new InvalidOperationException());

            string[] ownLines = File.ReadAllLines(Path.Combine(dir, "own.log"));
            // Each line holds the time in brackets, the level, the class's full name, the method
            // signature and the message.
            Assert.Matches(@"^\[.+\] INFO \[Security\.Tests\.ObdeNiaTests\] \[Void LoggerWritesItsFormatAtItsLevelAndNotBelow\(\)\] info line$", ownLines[0]);
            // Second line, because the debug line before it was dropped.
            Assert.Contains("] ERROR [", ownLines[1]);
            Assert.DoesNotContain(ownLines, l => l.Contains("debug line"));
            string otherLog = File.ReadAllText(Path.Combine(dir, "default.log"));
            Assert.Contains("] WARN [ObdeNia.encoding.Base64] ", otherLog);
            Assert.DoesNotContain("hidden line", otherLog);
            Assert.True(own.IsInfoEnable());
            Assert.False(own.IsDebugEnable());
        }

        [Fact]
        public void RegistryControllerReadsWritesAndReportsWhatIsMissing() {
            RegistryController registry = RegistryController.Instance;
            // A new GUID each run, so no key left by an earlier run can exist.
            string app = "Registry Test " + Guid.NewGuid().ToString("N");
            Assert.False(registry.ExistAppBaseRegister(app));
            Assert.Throws<AppRegistryNotFoundException>(() => registry.Read(app, "key"));
            Assert.Throws<AppRegistryNotFoundException>(() => registry.ReadAll(app));
            // Write doesn't create the application key; only CreateAppBaseRegister does.
            Assert.Throws<AppRegistryNotFoundException>(() => registry.Write(app, "key", "value"));

            registry.CreateAppBaseRegister(app);
            Assert.True(registry.ExistAppBaseRegister(app));
            // Once the application key exists, a missing value throws a different exception.
            Assert.Throws<KeyRegistryNotFoundException>(() => registry.Read(app, "key"));
            registry.Write(app, "key", "value");
            registry.Write(app, "other", "second");
            Assert.Equal("value", registry.Read(app, "key"));
            Assert.Equal(new Dictionary<string, string> { { "key", "value" }, { "other", "second" } }, registry.ReadAll(app));
            // The application key is made directly under a fixed vendor key in HKLM\SOFTWARE.
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Elmerio\" + app));
        }

        [Fact]
        public void EnumMemberGivesItsAttribute() {
            // WARN's attribute value is the level name that appears in log lines.
            Assert.Equal("WARN", LoggerLevel.WARN.GetAttribute<StringValue>().Value);
        }
    }
}
