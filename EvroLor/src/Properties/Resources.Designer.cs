namespace EvroLor.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the images of Resources.resx.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EvroLor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap idlogo {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("idlogo");
            }
        }
    }
}
