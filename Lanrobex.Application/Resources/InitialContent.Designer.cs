namespace Lanrobex.Application.Resources {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class InitialContent {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InitialContent() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrobex.Application.Resources.InitialContent", typeof(InitialContent).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        public static string Activity_1_Name {
            get {
                return ResourceManager.GetString("Activity_1_Name", resourceCulture);
            }
        }
        
        public static string Activity_2_Name {
            get {
                return ResourceManager.GetString("Activity_2_Name", resourceCulture);
            }
        }
        
        public static string Activity_3_Name {
            get {
                return ResourceManager.GetString("Activity_3_Name", resourceCulture);
            }
        }
        
        public static string Activity_4_Name {
            get {
                return ResourceManager.GetString("Activity_4_Name", resourceCulture);
            }
        }
        
        public static string Activity_5_Name {
            get {
                return ResourceManager.GetString("Activity_5_Name", resourceCulture);
            }
        }
        
        public static string ClosureReason_01_DefaultMessageFormat {
            get {
                return ResourceManager.GetString("ClosureReason_01_DefaultMessageFormat", resourceCulture);
            }
        }
        
        public static string ClosureReason_01_Label {
            get {
                return ResourceManager.GetString("ClosureReason_01_Label", resourceCulture);
            }
        }
        
        public static string ClosureReason_02_DefaultMessageFormat {
            get {
                return ResourceManager.GetString("ClosureReason_02_DefaultMessageFormat", resourceCulture);
            }
        }
        
        public static string ClosureReason_02_Label {
            get {
                return ResourceManager.GetString("ClosureReason_02_Label", resourceCulture);
            }
        }
        
        public static string ClosureReason_03_DefaultMessageFormat {
            get {
                return ResourceManager.GetString("ClosureReason_03_DefaultMessageFormat", resourceCulture);
            }
        }
        
        public static string ClosureReason_03_Label {
            get {
                return ResourceManager.GetString("ClosureReason_03_Label", resourceCulture);
            }
        }
        
        public static string ClosureReason_04_DefaultMessageFormat {
            get {
                return ResourceManager.GetString("ClosureReason_04_DefaultMessageFormat", resourceCulture);
            }
        }
        
        public static string ClosureReason_04_Label {
            get {
                return ResourceManager.GetString("ClosureReason_04_Label", resourceCulture);
            }
        }
        
        public static string ClosureReason_05_DefaultMessageFormat {
            get {
                return ResourceManager.GetString("ClosureReason_05_DefaultMessageFormat", resourceCulture);
            }
        }
        
        public static string ClosureReason_05_Label {
            get {
                return ResourceManager.GetString("ClosureReason_05_Label", resourceCulture);
            }
        }
        
        public static string ClosureReason_06_DefaultMessageFormat {
            get {
                return ResourceManager.GetString("ClosureReason_06_DefaultMessageFormat", resourceCulture);
            }
        }
        
        public static string ClosureReason_06_Label {
            get {
                return ResourceManager.GetString("ClosureReason_06_Label", resourceCulture);
            }
        }
        
        public static string ClosureReason_07_DefaultMessageFormat {
            get {
                return ResourceManager.GetString("ClosureReason_07_DefaultMessageFormat", resourceCulture);
            }
        }
        
        public static string ClosureReason_07_Label {
            get {
                return ResourceManager.GetString("ClosureReason_07_Label", resourceCulture);
            }
        }
        
        public static string Duration_01 {
            get {
                return ResourceManager.GetString("Duration_01", resourceCulture);
            }
        }
        
        public static string Duration_02 {
            get {
                return ResourceManager.GetString("Duration_02", resourceCulture);
            }
        }
        
        public static string Duration_03 {
            get {
                return ResourceManager.GetString("Duration_03", resourceCulture);
            }
        }
        
        public static string Duration_04 {
            get {
                return ResourceManager.GetString("Duration_04", resourceCulture);
            }
        }
        
        public static string Duration_05 {
            get {
                return ResourceManager.GetString("Duration_05", resourceCulture);
            }
        }
        
        public static string Duration_06 {
            get {
                return ResourceManager.GetString("Duration_06", resourceCulture);
            }
        }
        
        public static string Duration_07 {
            get {
                return ResourceManager.GetString("Duration_07", resourceCulture);
            }
        }
        
        public static string Duration_08 {
            get {
                return ResourceManager.GetString("Duration_08", resourceCulture);
            }
        }
        
        public static string Duration_09 {
            get {
                return ResourceManager.GetString("Duration_09", resourceCulture);
            }
        }
        
        public static string Duration_10 {
            get {
                return ResourceManager.GetString("Duration_10", resourceCulture);
            }
        }
        
        public static string Duration_11 {
            get {
                return ResourceManager.GetString("Duration_11", resourceCulture);
            }
        }
        
        public static string Duration_12 {
            get {
                return ResourceManager.GetString("Duration_12", resourceCulture);
            }
        }
        
        public static string Duration_13 {
            get {
                return ResourceManager.GetString("Duration_13", resourceCulture);
            }
        }
        
        public static string Duration_14 {
            get {
                return ResourceManager.GetString("Duration_14", resourceCulture);
            }
        }
        
        public static string Duration_15 {
            get {
                return ResourceManager.GetString("Duration_15", resourceCulture);
            }
        }
        
        public static string Duration_16 {
            get {
                return ResourceManager.GetString("Duration_16", resourceCulture);
            }
        }
        
        public static string Duration_17 {
            get {
                return ResourceManager.GetString("Duration_17", resourceCulture);
            }
        }
        
        public static string Duration_18 {
            get {
                return ResourceManager.GetString("Duration_18", resourceCulture);
            }
        }
        
        public static string Duration_19 {
            get {
                return ResourceManager.GetString("Duration_19", resourceCulture);
            }
        }
        
        public static string Duration_20 {
            get {
                return ResourceManager.GetString("Duration_20", resourceCulture);
            }
        }
        
        public static string Duration_21 {
            get {
                return ResourceManager.GetString("Duration_21", resourceCulture);
            }
        }
        
        public static string Duration_22 {
            get {
                return ResourceManager.GetString("Duration_22", resourceCulture);
            }
        }
        
        public static string Duration_23 {
            get {
                return ResourceManager.GetString("Duration_23", resourceCulture);
            }
        }
        
        public static string Duration_24 {
            get {
                return ResourceManager.GetString("Duration_24", resourceCulture);
            }
        }
        
        public static string Duration_25 {
            get {
                return ResourceManager.GetString("Duration_25", resourceCulture);
            }
        }
        
        public static string Level_0_Adult_Name {
            get {
                return ResourceManager.GetString("Level_0_Adult_Name", resourceCulture);
            }
        }
        
        public static string Level_0_Puppy_Name {
            get {
                return ResourceManager.GetString("Level_0_Puppy_Name", resourceCulture);
            }
        }
        
        public static string Level_1_Adult_Name {
            get {
                return ResourceManager.GetString("Level_1_Adult_Name", resourceCulture);
            }
        }
        
        public static string Level_2_Adult_Name {
            get {
                return ResourceManager.GetString("Level_2_Adult_Name", resourceCulture);
            }
        }
        
        public static string Level_3_Adult_Name {
            get {
                return ResourceManager.GetString("Level_3_Adult_Name", resourceCulture);
            }
        }
        
        public static string Level_4_Adult_Name {
            get {
                return ResourceManager.GetString("Level_4_Adult_Name", resourceCulture);
            }
        }
        
        public static string Location_1_Address {
            get {
                return ResourceManager.GetString("Location_1_Address", resourceCulture);
            }
        }
        
        public static string Location_1_Name {
            get {
                return ResourceManager.GetString("Location_1_Name", resourceCulture);
            }
        }
        
        public static string Offer_1_Activity1_UnitCount {
            get {
                return ResourceManager.GetString("Offer_1_Activity1_UnitCount", resourceCulture);
            }
        }
        
        public static string Offer_1_Name {
            get {
                return ResourceManager.GetString("Offer_1_Name", resourceCulture);
            }
        }
        
        public static string Offer_2_Activity2_UnitCount {
            get {
                return ResourceManager.GetString("Offer_2_Activity2_UnitCount", resourceCulture);
            }
        }
        
        public static string Offer_2_Activity3_UnitCount {
            get {
                return ResourceManager.GetString("Offer_2_Activity3_UnitCount", resourceCulture);
            }
        }
        
        public static string Offer_2_Name {
            get {
                return ResourceManager.GetString("Offer_2_Name", resourceCulture);
            }
        }
        
        public static string Offer_3_Activity1_UnitCount {
            get {
                return ResourceManager.GetString("Offer_3_Activity1_UnitCount", resourceCulture);
            }
        }
        
        public static string Offer_3_Name {
            get {
                return ResourceManager.GetString("Offer_3_Name", resourceCulture);
            }
        }
        
        public static string PaymentMode_1_Name {
            get {
                return ResourceManager.GetString("PaymentMode_1_Name", resourceCulture);
            }
        }
        
        public static string PaymentMode_1_PaymentInstructions {
            get {
                return ResourceManager.GetString("PaymentMode_1_PaymentInstructions", resourceCulture);
            }
        }
        
        public static string PaymentMode_2_Name {
            get {
                return ResourceManager.GetString("PaymentMode_2_Name", resourceCulture);
            }
        }
        
        public static string PaymentMode_2_PaymentInstructions {
            get {
                return ResourceManager.GetString("PaymentMode_2_PaymentInstructions", resourceCulture);
            }
        }
        
        public static string PaymentMode_3_Name {
            get {
                return ResourceManager.GetString("PaymentMode_3_Name", resourceCulture);
            }
        }
        
        public static string PaymentMode_3_PaymentInstructions {
            get {
                return ResourceManager.GetString("PaymentMode_3_PaymentInstructions", resourceCulture);
            }
        }
    }
}
