using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace ObdeNia.regitry {
    /// <summary>
    /// Controlador que inserta y extrae datos de el registro.
    /// </summary>
    public class RegistryController {

        /// <summary>
        /// Every application base lives under this fixed subkey, so an appBase of "X" resolves to
        /// SOFTWARE\Elmerio\X under the chosen hive.
        /// </summary>
        private const string BASE_KEY = @"SOFTWARE\Elmerio";
        /// <summary>
        /// Lazy creates the single instance on first access; the default Lazy mode is thread-safe,
        /// so concurrent first calls still build only one controller.
        /// </summary>
        private static Lazy<RegistryController> INSTANCE = new Lazy<RegistryController>(() => new RegistryController());

        /// <summary>
        /// Constructor privado.
        /// </summary>
        private RegistryController() {
        }

        /// <summary>
        /// Devuelve la instancia única del controlador.
        /// </summary>
        public static RegistryController Instance {
            get {
                return INSTANCE.Value;
            }
        }

        /// <summary>
        /// Lee una propiedad dentro de la base de aplicación.
        /// </summary>
        /// <param name="appBase">Base de aplicación a leer.</param>
        /// <param name="keyName">Propiedad a leer.</param>
        /// <param name="registerBase">El la base del registro donde se desea insertar.</param>
        /// <returns>Valor sin codificar</returns>
        /// <exception cref="AppRegistryNotFoundException">AppRegistryNotFoundException</exception>
        /// <exception cref="KeyRegistryNotFoundException">KeyRegistryNotFoundException</exception>
        public string Read(string appBase, string keyName, RegistryKey registerBase = null) {
            // With no hive given, reads go to LocalMachine; callers wanting per-user settings must
            // pass Registry.CurrentUser explicitly.
            registerBase = registerBase == null ? Registry.LocalMachine : registerBase;
            string key = BASE_KEY + @"\" + appBase;
            // OpenSubKey returns null when the path is absent, which is the only case mapped to
            // AppRegistryNotFoundException.
            RegistryKey registry = registerBase.OpenSubKey(key);
            if (registry == null) {
                throw new AppRegistryNotFoundException();
            }
            // GetValue returns null for a missing value name, so an absent property and an
            // unreadable one both surface as KeyRegistryNotFoundException.
            object registryValue = registry.GetValue(keyName);
            registry.Close();
            if (registryValue == null) {
                throw new KeyRegistryNotFoundException();
            }
            // Non-string registry kinds are turned into text with ToString, so a DWORD 5 comes
            // back as "5".
            return registryValue.ToString();
        }

        /// <summary>
        /// Lee todas propiedades de una base de aplicaciones.
        /// </summary>
        /// <param name="appBase">Base de aplicación a leer.</param>
        /// <param name="registerBase">El la base del registro donde se desea insertar.</param>
        /// <returns>Todas las propiedades y sus valores</returns>
        /// <exception cref="AppRegistryNotFoundException">AppRegistryNotFoundException</exception>
        public Dictionary<string, string> ReadAll(string appBase, RegistryKey registerBase = null) {
            registerBase = registerBase == null ? Registry.LocalMachine : registerBase;
            string key = BASE_KEY + @"\" + appBase;
            RegistryKey registry = registerBase.OpenSubKey(key);
            if (registry == null) {
                throw new AppRegistryNotFoundException();
            }
            Dictionary<string, string> properties = new Dictionary<string, string>();
            // An application base with no values yields an empty dictionary rather than an
            // exception.
            foreach (var valueName in registry.GetValueNames()) {
                object registryValue = registry.GetValue(valueName);
                if (registryValue == null) {
                    // A name listed by GetValueNames can still read back as null, so the entry is
                    // kept with a null value instead of being skipped.
                    properties[valueName] = null;
                } else {
                    properties[valueName] = registryValue.ToString();
                }
            }
            registry.Close();
            return properties;
        }

        /// <summary>
        /// Escribe una nueva propiedad dentor de la base de aplicación.
        /// </summary>
        /// <param name="appBase">Base de aplicación a escribir.</param>
        /// <param name="keyName">Propiedad a escribir.</param>
        /// <param name="value">Valor sin codificar.</param>
        /// <param name="registerBase">El la base del registro donde se desea escribir.</param>
        /// <exception cref="AppRegistryNotFoundException">AppRegistryNotFoundException</exception>
        public void Write(string appBase, string keyName, string value, RegistryKey registerBase = null) {
            registerBase = registerBase == null ? Registry.LocalMachine : registerBase;
            string key = BASE_KEY + @"\" + appBase;
            // The key must be opened writable; a read-only handle would make SetValue fail.
            RegistryKey registry = registerBase.OpenSubKey(key, true);
            // Write never creates the base; CreateAppBaseRegister has to run first or this throws.
            if (registry == null) {
                throw new AppRegistryNotFoundException();
            }
            // A string value is stored as a registry string, replacing any earlier value of the
            // same name.
            registry.SetValue(keyName, value);
            registry.Close();
        }

        /// <summary>
        /// Comprueba que la aplicación base se encuentre creada en el registro.
        /// </summary>
        /// <param name="appBase">Base de aplicación a comprobar.</param>
        /// <param name="registerBase">El la base del registro donde se desea comprobar.</param>
        /// <returns>Boller</returns>
        public bool ExistAppBaseRegister(string appBase, RegistryKey registerBase = null) {
            registerBase = registerBase == null ? Registry.LocalMachine : registerBase;
            string key = BASE_KEY + @"\" + appBase;
            RegistryKey registry = registerBase.OpenSubKey(key);
            registry?.Close();
            return registry != null;
        }

        /// <summary>
        /// Crea una base de aplicación en el registro.
        /// </summary>
        /// <param name="appBase">Base de aplicación a crear.</param>
        /// <param name="registerBase">El la base del registro donde se desea crear.</param>
        public void CreateAppBaseRegister(string appBase, RegistryKey registerBase = null) {
            registerBase = registerBase == null ? Registry.LocalMachine : registerBase;
            string key = BASE_KEY + @"\" + appBase;
            // CreateSubKey also opens an existing key, so calling this for an existing base leaves
            // it as it is.
            registerBase.CreateSubKey(key)?.Close();
        }

    }
}
