#pragma warning disable 1591

namespace LinkboxSelectionForm {
    /// <summary>
    ///   En klasse med sterkt type for ressurssøk etter streng osv.
    /// </summary>
    // Denne klassen ble automatisk generert av StronglyTypedResourceBuilder
    // -klasse via et verktøy slik som ResGen eller Visual Studio.
    // For å legge til eller fjerne et medlem kan du redigere .ResX-filen og deretter kjøre ResGen
    // på nytt med /str alternativet, eller du kan opprette Visual Studio-prosjektet på nytt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ServerStringsTranslations {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ServerStringsTranslations() {
        }
        
        /// <summary>
        ///   Returnerer den bufrede ResourceManager-forekomsten som brukes av denne klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LinkboxSelectionForm.ServerStringsTranslations", typeof(ServerStringsTranslations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overstyrer gjeldende tråds gjeldende temainnstilling for CurrentUICulture-
        ///   egenskapen. Dette gjøres ved hjelp av CurrentUICulture-egenskapen for alle ressurser som brukes til
        ///   å søke ned denne ressursklassen.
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

        internal static string __ {
            get { return ResourceManager.GetString(" %", resourceCulture); }
        }

        internal static string __new_ordered_ {
            get { return ResourceManager.GetString(" (new ordered)", resourceCulture); }
        }

        internal static string _at_ {
            get { return ResourceManager.GetString(" at ", resourceCulture); }
        }

        internal static string _cmH2O {
            get { return ResourceManager.GetString(" cmH2O", resourceCulture); }
        }

        internal static string _etO2__ {
            get { return ResourceManager.GetString(" etO2: ", resourceCulture); }
        }

        internal static string _Flat_Line {
            get { return ResourceManager.GetString(" Flat Line", resourceCulture); }
        }

        internal static string _kPa {
            get { return ResourceManager.GetString(" kPa", resourceCulture); }
        }

        internal static string _min {
            get { return ResourceManager.GetString(" min", resourceCulture); }
        }

        internal static string _mmHg {
            get { return ResourceManager.GetString(" mmHg", resourceCulture); }
        }

        internal static string _Monitor_Layout_Files_ {
            get { return ResourceManager.GetString(" Monitor Layout Files ", resourceCulture); }
        }

        internal static string _r1No_Labs_available_yet_ {
            get { return ResourceManager.GetString("#r1No Labs available yet.", resourceCulture); }
        }

        internal static string _r1No_Medias_available_yet_ {
            get { return ResourceManager.GetString("#r1No Medias available yet.", resourceCulture); }
        }

        internal static string _sec {
            get { return ResourceManager.GetString(" sec", resourceCulture); }
        }
    }
}

#pragma warning restore 1591
