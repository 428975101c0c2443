namespace LordaLia.Gohub.Client.Core.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LordaLia.Gohub.Client.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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

        internal static byte[] accepted_1_10 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_11 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_12 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_13 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_5 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_6 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_7 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_8 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] accepted_1_9 {
            get {
                object obj = ResourceManager.GetObject("accepted_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_10 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_11 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_12 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_13 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_5 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_6 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_7 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_8 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] arrived_1_9 {
            get {
                object obj = ResourceManager.GetObject("arrived_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EData_Invoice {
            get {
                object obj = ResourceManager.GetObject("EData_Invoice", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_10 {
            get {
                object obj = ResourceManager.GetObject("entered_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_11 {
            get {
                object obj = ResourceManager.GetObject("entered_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_12 {
            get {
                object obj = ResourceManager.GetObject("entered_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_13 {
            get {
                object obj = ResourceManager.GetObject("entered_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_5 {
            get {
                object obj = ResourceManager.GetObject("entered_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_6 {
            get {
                object obj = ResourceManager.GetObject("entered_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_7 {
            get {
                object obj = ResourceManager.GetObject("entered_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_8 {
            get {
                object obj = ResourceManager.GetObject("entered_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] entered_1_9 {
            get {
                object obj = ResourceManager.GetObject("entered_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_10 {
            get {
                object obj = ResourceManager.GetObject("exited_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_11 {
            get {
                object obj = ResourceManager.GetObject("exited_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_12 {
            get {
                object obj = ResourceManager.GetObject("exited_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_13 {
            get {
                object obj = ResourceManager.GetObject("exited_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_5 {
            get {
                object obj = ResourceManager.GetObject("exited_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_6 {
            get {
                object obj = ResourceManager.GetObject("exited_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_7 {
            get {
                object obj = ResourceManager.GetObject("exited_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_8 {
            get {
                object obj = ResourceManager.GetObject("exited_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] exited_1_9 {
            get {
                object obj = ResourceManager.GetObject("exited_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] fdu92_v1_0 {
            get {
                object obj = ResourceManager.GetObject("fdu92_v1_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] fdu92_v1_1 {
            get {
                object obj = ResourceManager.GetObject("fdu92_v1_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] fdu92_v1_2 {
            get {
                object obj = ResourceManager.GetObject("fdu92_v1_2", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] fdu92_v1_21 {
            get {
                object obj = ResourceManager.GetObject("fdu92_v1_21", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_10 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_11 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_12 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_13 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_5 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_6 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_7 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_8 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] foreign_1_9 {
            get {
                object obj = ResourceManager.GetObject("foreign_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] gu46_v1_01 {
            get {
                object obj = ResourceManager.GetObject("gu46_v1_01", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] gu46_v1_11 {
            get {
                object obj = ResourceManager.GetObject("gu46_v1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_10 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_11 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_12 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_13 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_5 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_6 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_7 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_8 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] otpr_1_9 {
            get {
                object obj = ResourceManager.GetObject("otpr_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_10 {
            get {
                object obj = ResourceManager.GetObject("project_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_11 {
            get {
                object obj = ResourceManager.GetObject("project_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_12 {
            get {
                object obj = ResourceManager.GetObject("project_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_13 {
            get {
                object obj = ResourceManager.GetObject("project_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_5 {
            get {
                object obj = ResourceManager.GetObject("project_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_6 {
            get {
                object obj = ResourceManager.GetObject("project_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_7 {
            get {
                object obj = ResourceManager.GetObject("project_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] project_1_8 {
            get {
                object obj = ResourceManager.GetObject("project_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] project_1_9 {
            get {
                object obj = ResourceManager.GetObject("project_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_10 {
            get {
                object obj = ResourceManager.GetObject("resent_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_11 {
            get {
                object obj = ResourceManager.GetObject("resent_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_12 {
            get {
                object obj = ResourceManager.GetObject("resent_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_13 {
            get {
                object obj = ResourceManager.GetObject("resent_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_5 {
            get {
                object obj = ResourceManager.GetObject("resent_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_6 {
            get {
                object obj = ResourceManager.GetObject("resent_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] resent_1_7 {
            get {
                object obj = ResourceManager.GetObject("resent_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_8 {
            get {
                object obj = ResourceManager.GetObject("resent_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] resent_1_9 {
            get {
                object obj = ResourceManager.GetObject("resent_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_10 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_11 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_12 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_13 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_5 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_6 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] reviewed_1_7 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_8 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] reviewed_1_9 {
            get {
                object obj = ResourceManager.GetObject("reviewed_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_10 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_11 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_12 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_13 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_5 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_6 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_7 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_8 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uncredited_1_9 {
            get {
                object obj = ResourceManager.GetObject("uncredited_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_10 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_10", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_11 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_11", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_12 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_12", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_13 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_13", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_5 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_5", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_6 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_6", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_7 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_7", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_8 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_8", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] uz_rwc_doc_1_9 {
            get {
                object obj = ResourceManager.GetObject("uz_rwc_doc_1_9", resourceCulture);
                return ((byte[])(obj));
            }
        }

    }
}
