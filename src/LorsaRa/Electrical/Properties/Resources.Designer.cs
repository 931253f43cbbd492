namespace LorsaRa.Products.Electrical.WPF.Properties {
    /// <summary>
    ///   Třída prostředků pro vyhledávání v místních prostředcích atd.
    /// </summary>
    // Tato třída byla generována automaticky pomocí třídy StronglyTypedResourceBuilder.
    // pomocí nástroje jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a znovu spusťte nástroj ResGen
    // s volbou /str nebo znovu sestavte svůj projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrací ukládanou instanci ResourceManager, kterou tato třída používá.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LorsaRa.Products.Electrical.WPF.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše CurrentUICulture vláknu aktuálních prostředků tohoto vzoru, 
        ///   kterým používá, kterým nahradí aktuální zadané kultuře.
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
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný C0.
        /// </summary>
        internal static string C0Plane {
            get {
                return ResourceManager.GetString("C0Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný C180.
        /// </summary>
        internal static string C180Plane {
            get {
                return ResourceManager.GetString("C180Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný C270.
        /// </summary>
        internal static string C270Plane {
            get {
                return ResourceManager.GetString("C270Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný C90.
        /// </summary>
        internal static string C90Plane {
            get {
                return ResourceManager.GetString("C90Plane", resourceCulture);
            }
        }
    }
}
