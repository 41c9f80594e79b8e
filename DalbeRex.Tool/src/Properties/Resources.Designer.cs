namespace DalbeRex.Tool.Properties {
    /// <summary>
    ///   Klasa zasobu wyszukująca zasoby tekstowane według kultury itd.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana przez klasę StronglyTypedResourceBuilder za pomocą
    // narzędzia, takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen z
    // opcją /str lub ponownie utwórz projekt programu Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DalbeRex.Tool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków wyszukiwania zasobów przy użyciu tej klasy zasobu tekstowanego.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static byte[] _comodo_exported {
            get {
                object obj = ResourceManager.GetObject("_comodo_exported", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap data_add_newdatasource {
            get {
                object obj = ResourceManager.GetObject("data_add_newdatasource", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] dllX64 {
            get {
                object obj = ResourceManager.GetObject("dllX64", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] dllX86 {
            get {
                object obj = ResourceManager.GetObject("dllX86", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string firewall_disable_2017 {
            get {
                return ResourceManager.GetString("firewall_disable_2017", resourceCulture);
            }
        }
        
        internal static string firewall_enable_2017 {
            get {
                return ResourceManager.GetString("firewall_enable_2017", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap open_small {
            get {
                object obj = ResourceManager.GetObject("open_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sqlServerIniInstall_2017 {
            get {
                return ResourceManager.GetString("sqlServerIniInstall_2017", resourceCulture);
            }
        }
        
        internal static string sqlServerIniLicense_2017 {
            get {
                return ResourceManager.GetString("sqlServerIniLicense_2017", resourceCulture);
            }
        }
        
        internal static string sqlServerIniUninstall_2017 {
            get {
                return ResourceManager.GetString("sqlServerIniUninstall_2017", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap tool_options {
            get {
                object obj = ResourceManager.GetObject("tool_options", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap nortezo_group_male {
            get {
                object obj = ResourceManager.GetObject("nortezo_group_male", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] QuavilorTestUtil_xlsm {
            get {
                object obj = ResourceManager.GetObject("QuavilorTestUtil_xlsm", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
