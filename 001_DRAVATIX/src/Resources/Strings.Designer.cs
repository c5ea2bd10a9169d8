namespace DRAVATIX.Resources {
    using System.Reflection;

    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVATIX.Resources.Strings", typeof(Strings).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string strAppTitel {
            get {
                return ResourceManager.GetString("strAppTitel", resourceCulture);
            }
        }
        
        public static string strDBname {
            get {
                return ResourceManager.GetString("strDBname", resourceCulture);
            }
        }
        
        public static string strHinweisText {
            get {
                return ResourceManager.GetString("strHinweisText", resourceCulture);
            }
        }
        
        public static string strImpressum {
            get {
                return ResourceManager.GetString("strImpressum", resourceCulture);
            }
        }
        
        public static string strKeineInternetverbindung {
            get {
                return ResourceManager.GetString("strKeineInternetverbindung", resourceCulture);
            }
        }
        
        public static string strKontaktText {
            get {
                return ResourceManager.GetString("strKontaktText", resourceCulture);
            }
        }
        
        public static string strKontaktTitel {
            get {
                return ResourceManager.GetString("strKontaktTitel", resourceCulture);
            }
        }
        
        public static string strRemotDir {
            get {
                return ResourceManager.GetString("strRemotDir", resourceCulture);
            }
        }
        
        public static string strRemoteDb {
            get {
                return ResourceManager.GetString("strRemoteDb", resourceCulture);
            }
        }
        
        public static string strRemotePwd {
            get {
                return ResourceManager.GetString("strRemotePwd", resourceCulture);
            }
        }
        
        public static string strRemoteUser {
            get {
                return ResourceManager.GetString("strRemoteUser", resourceCulture);
            }
        }

        public static string strUrlFahrplaene {
            get {
                return ResourceManager.GetString("strUrlFahrplaene", resourceCulture);
            }
        }
        
        public static string strUrlFahrscheine {
            get {
                return ResourceManager.GetString("strUrlFahrscheine", resourceCulture);
            }
        }
        
        public static string strUrlInformationen {
            get {
                return ResourceManager.GetString("strUrlInformationen", resourceCulture);
            }
        }
        
        public static string strUrlRemote {
            get {
                return ResourceManager.GetString("strUrlRemote", resourceCulture);
            }
        }
        
        public static string strVersionsDatei {
            get {
                return ResourceManager.GetString("strVersionsDatei", resourceCulture);
            }
        }
        
        public static string strWebServiceKey {
            get {
                return ResourceManager.GetString("strWebServiceKey", resourceCulture);
            }
        }
        
        public static string strWebServiceUrl {
            get {
                return ResourceManager.GetString("strWebServiceUrl", resourceCulture);
            }
        }
    }
}
