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
    public class Resources_DataAnnotationValidation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_DataAnnotationValidation() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrobex.Application.Resources.Resources.DataAnnotationValidation", typeof(Resources_DataAnnotationValidation).Assembly);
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
        
        public static string EmailAddressAttribute_Invalid {
            get {
                return ResourceManager.GetString("EmailAddressAttribute_Invalid", resourceCulture);
            }
        }
        
        public static string FileExtensionsAttribute_Invalid {
            get {
                return ResourceManager.GetString("FileExtensionsAttribute_Invalid", resourceCulture);
            }
        }
        
        public static string IsoCountryCodeValidatorAttribute_Invalid {
            get {
                return ResourceManager.GetString("IsoCountryCodeValidatorAttribute_Invalid", resourceCulture);
            }
        }
        
        public static string IsoCurrencySymbolValidatorAttribute_Invalid {
            get {
                return ResourceManager.GetString("IsoCurrencySymbolValidatorAttribute_Invalid", resourceCulture);
            }
        }
        
        public static string MaxLengthAttribute_ValidationError {
            get {
                return ResourceManager.GetString("MaxLengthAttribute_ValidationError", resourceCulture);
            }
        }
        
        public static string MinLengthAttribute_ValidationError {
            get {
                return ResourceManager.GetString("MinLengthAttribute_ValidationError", resourceCulture);
            }
        }
        
        public static string PasswordCompareAttribute_DoNotMatch {
            get {
                return ResourceManager.GetString("PasswordCompareAttribute_DoNotMatch", resourceCulture);
            }
        }
        
        public static string PasswordCustomValidationAttribute_ValidationError {
            get {
                return ResourceManager.GetString("PasswordCustomValidationAttribute_ValidationError", resourceCulture);
            }
        }
        
        public static string PasswordValidatorAttribute_Rules {
            get {
                return ResourceManager.GetString("PasswordValidatorAttribute_Rules", resourceCulture);
            }
        }
        
        public static string PhoneAttribute_Invalid {
            get {
                return ResourceManager.GetString("PhoneAttribute_Invalid", resourceCulture);
            }
        }
        
        public static string RangeAttribute_MinGreaterThanMax {
            get {
                return ResourceManager.GetString("RangeAttribute_MinGreaterThanMax", resourceCulture);
            }
        }
        
        public static string RangeAttribute_Must_Set_Min_And_Max {
            get {
                return ResourceManager.GetString("RangeAttribute_Must_Set_Min_And_Max", resourceCulture);
            }
        }
        
        public static string RangeAttribute_ValidationError {
            get {
                return ResourceManager.GetString("RangeAttribute_ValidationError", resourceCulture);
            }
        }
        
        public static string RequiredAttribute_ValidationError {
            get {
                return ResourceManager.GetString("RequiredAttribute_ValidationError", resourceCulture);
            }
        }
        
        public static string StringLengthAttribute_ValidationError {
            get {
                return ResourceManager.GetString("StringLengthAttribute_ValidationError", resourceCulture);
            }
        }
        
        public static string StringLengthAttribute_ValidationErrorIncludingMinimum {
            get {
                return ResourceManager.GetString("StringLengthAttribute_ValidationErrorIncludingMinimum", resourceCulture);
            }
        }
        
        public static string TimeZoneIdValidatorAttribute_Invalid {
            get {
                return ResourceManager.GetString("TimeZoneIdValidatorAttribute_Invalid", resourceCulture);
            }
        }
        
        public static string UrlAttribute_Invalid {
            get {
                return ResourceManager.GetString("UrlAttribute_Invalid", resourceCulture);
            }
        }
        
        public static string Validation_InvalidValue {
            get {
                return ResourceManager.GetString("Validation_InvalidValue", resourceCulture);
            }
        }
        
        public static string Validation_RequiredValue {
            get {
                return ResourceManager.GetString("Validation_RequiredValue", resourceCulture);
            }
        }
        
        public static string Validation_ValueShouldBeGreaterOrEqualsThan {
            get {
                return ResourceManager.GetString("Validation_ValueShouldBeGreaterOrEqualsThan", resourceCulture);
            }
        }
        
        public static string Validation_ValueShouldBeGreaterThan {
            get {
                return ResourceManager.GetString("Validation_ValueShouldBeGreaterThan", resourceCulture);
            }
        }
        
        public static string Validation_ValueShouldBeGreaterThanField {
            get {
                return ResourceManager.GetString("Validation_ValueShouldBeGreaterThanField", resourceCulture);
            }
        }
        
        public static string Validation_ValueShouldBeLowerOrEqualsThan {
            get {
                return ResourceManager.GetString("Validation_ValueShouldBeLowerOrEqualsThan", resourceCulture);
            }
        }
        
        public static string Validation_ValueShouldBeLowerThan {
            get {
                return ResourceManager.GetString("Validation_ValueShouldBeLowerThan", resourceCulture);
            }
        }
        
        public static string Validation_ValueShouldBeLowerThanField {
            get {
                return ResourceManager.GetString("Validation_ValueShouldBeLowerThanField", resourceCulture);
            }
        }
        
        public static string ValidationAttribute_ValidationError {
            get {
                return ResourceManager.GetString("ValidationAttribute_ValidationError", resourceCulture);
            }
        }
        
        public static string Validator_Property_Value_Wrong_Type {
            get {
                return ResourceManager.GetString("Validator_Property_Value_Wrong_Type", resourceCulture);
            }
        }
    }
}
