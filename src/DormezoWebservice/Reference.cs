namespace TorsaRel.DormezoWebservice {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DormezoplBinding", Namespace="http://api.dormezo.pl/webservices.php")]
    public partial class Dormezopl : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Dormezopl() {
            this.Url = global::TorsaRel.Utilities.CacheUtility.Instance.WebservicesURL;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#getBalance", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public BalanceReturnObject getBalance(string login, string password) {
            object[] results = this.Invoke("getBalance", new object[] {
                        login,
                        password});
            return ((BalanceReturnObject)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#getConfigProfiles", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ConfigProfilesReturnObject getConfigProfiles(string login, string password, string api_version) {
            object[] results = this.Invoke("getConfigProfiles", new object[] {
                        login,
                        password,
                        api_version});
            return ((ConfigProfilesReturnObject)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#getSenders", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public SendersReturnObject getSenders(string login, string password) {
            object[] results = this.Invoke("getSenders", new object[] {
                        login,
                        password});
            return ((SendersReturnObject)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#getRecipientsFromPhoneBook", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RecipientsReturnObject getRecipientsFromPhoneBook(string login, string password) {
            object[] results = this.Invoke("getRecipientsFromPhoneBook", new object[] {
                        login,
                        password});
            return ((RecipientsReturnObject)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#getAddressGroups", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public AddressGroupsReturnObject getAddressGroups(string login, string password) {
            object[] results = this.Invoke("getAddressGroups", new object[] {
                        login,
                        password});
            return ((AddressGroupsReturnObject)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#getPrice", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public PriceReturnObject getPrice(string login, string password, string api_version, int[] pages, Recipient[] recipients, int config_id) {
            object[] results = this.Invoke("getPrice", new object[] {
                        login,
                        password,
                        api_version,
                        pages,
                        recipients,
                        config_id});
            return ((PriceReturnObject)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#dispatch", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public DispatchReturnObject dispatch(string login, string password, string api_version, DocumentFile[] documents, Recipient[] recipients, Option[] options) {
            object[] results = this.Invoke("dispatch", new object[] {
                        login,
                        password,
                        api_version,
                        documents,
                        recipients,
                        options});
            return ((DispatchReturnObject)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://api.dormezo.pl/webservices.php#checkUpdates", RequestNamespace="http://api.dormezo.pl/webservices.php", ResponseNamespace="http://api.dormezo.pl/webservices.php")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CheckUpdatesReturnObject checkUpdates(string version) {
            object[] results = this.Invoke("checkUpdates", new object[] {
                        version});
            return ((CheckUpdatesReturnObject)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class BalanceReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private System.Nullable<float> balanceField;
        
        private bool balanceFieldSpecified;
        
        private System.Nullable<float> limitField;
        
        private bool limitFieldSpecified;
        
        private System.Nullable<int> postpaidField;
        
        private bool postpaidFieldSpecified;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<float> balance {
            get {
                return this.balanceField;
            }
            set {
                this.balanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool balanceSpecified {
            get {
                return this.balanceFieldSpecified;
            }
            set {
                this.balanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<float> limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool limitSpecified {
            get {
                return this.limitFieldSpecified;
            }
            set {
                this.limitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> postpaid {
            get {
                return this.postpaidField;
            }
            set {
                this.postpaidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool postpaidSpecified {
            get {
                return this.postpaidFieldSpecified;
            }
            set {
                this.postpaidFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class Shipment {
        
        private string idField;
        
        private string recipient_nameField;
        
        private string recipient_name2Field;
        
        private string recipient_addressField;
        
        private string recipient_home_numberField;
        
        private string recipient_flat_numberField;
        
        private string recipient_post_codeField;
        
        private string recipient_cityField;
        
        private string recipient_countryField;
        
        private string recipient_fax_numberField;
        
        private string dispatch_carrierField;
        
        private string dispatch_typeField;
        
        private System.Nullable<int> page_numberField;
        
        private bool page_numberFieldSpecified;
        
        private System.Nullable<float> priceField;
        
        private bool priceFieldSpecified;
        
        private string statusField;
        
        private string status_codeField;
        
        private string status_descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_name {
            get {
                return this.recipient_nameField;
            }
            set {
                this.recipient_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_name2 {
            get {
                return this.recipient_name2Field;
            }
            set {
                this.recipient_name2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_address {
            get {
                return this.recipient_addressField;
            }
            set {
                this.recipient_addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_home_number {
            get {
                return this.recipient_home_numberField;
            }
            set {
                this.recipient_home_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_flat_number {
            get {
                return this.recipient_flat_numberField;
            }
            set {
                this.recipient_flat_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_post_code {
            get {
                return this.recipient_post_codeField;
            }
            set {
                this.recipient_post_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_city {
            get {
                return this.recipient_cityField;
            }
            set {
                this.recipient_cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_country {
            get {
                return this.recipient_countryField;
            }
            set {
                this.recipient_countryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_fax_number {
            get {
                return this.recipient_fax_numberField;
            }
            set {
                this.recipient_fax_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string dispatch_carrier {
            get {
                return this.dispatch_carrierField;
            }
            set {
                this.dispatch_carrierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string dispatch_type {
            get {
                return this.dispatch_typeField;
            }
            set {
                this.dispatch_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> page_number {
            get {
                return this.page_numberField;
            }
            set {
                this.page_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool page_numberSpecified {
            get {
                return this.page_numberFieldSpecified;
            }
            set {
                this.page_numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<float> price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string status_code {
            get {
                return this.status_codeField;
            }
            set {
                this.status_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string status_description {
            get {
                return this.status_descriptionField;
            }
            set {
                this.status_descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class DispatchReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private Shipment[] shipmentsField;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public Shipment[] shipments {
            get {
                return this.shipmentsField;
            }
            set {
                this.shipmentsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class Option {
        
        private string nameField;
        
        private string valueField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class Recipient {
        
        private string sourceField;

        private System.Nullable<int> idField;
        
        private string recipient_nameField;
        
        private string recipient_name2Field;
        
        private string recipient_address_prefixField;
        
        private string recipient_addressField;
        
        private string recipient_home_numberField;
        
        private string recipient_flat_numberField;
        
        private string recipient_post_codeField;
        
        private string recipient_cityField;
        
        private string recipient_countryField;
        
        private string recipient_fax_numberField;

        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_name {
            get {
                return this.recipient_nameField;
            }
            set {
                this.recipient_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_name2 {
            get {
                return this.recipient_name2Field;
            }
            set {
                this.recipient_name2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_address_prefix {
            get {
                return this.recipient_address_prefixField;
            }
            set {
                this.recipient_address_prefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_address {
            get {
                return this.recipient_addressField;
            }
            set {
                this.recipient_addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_home_number {
            get {
                return this.recipient_home_numberField;
            }
            set {
                this.recipient_home_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_flat_number {
            get {
                return this.recipient_flat_numberField;
            }
            set {
                this.recipient_flat_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_post_code {
            get {
                return this.recipient_post_codeField;
            }
            set {
                this.recipient_post_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_city {
            get {
                return this.recipient_cityField;
            }
            set {
                this.recipient_cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_country {
            get {
                return this.recipient_countryField;
            }
            set {
                this.recipient_countryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_fax_number {
            get {
                return this.recipient_fax_numberField;
            }
            set {
                this.recipient_fax_numberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class PriceReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private System.Nullable<float> priceField;
        
        private bool priceFieldSpecified;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<float> price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class CheckUpdatesReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private string versionField;
        
        private string urlField;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class ConfigProfilesReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private ConfigProfile[] config_profilesField;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public ConfigProfile[] config_profiles {
            get {
                return this.config_profilesField;
            }
            set {
                this.config_profilesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class ConfigProfile {
        
        private System.Nullable<int> config_idField;
        
        private bool config_idFieldSpecified;
        
        private string config_nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> config_id {
            get {
                return this.config_idField;
            }
            set {
                this.config_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool config_idSpecified {
            get {
                return this.config_idFieldSpecified;
            }
            set {
                this.config_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string config_name {
            get {
                return this.config_nameField;
            }
            set {
                this.config_nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class SendersReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private Sender[] sendersField;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public Sender[] senders {
            get {
                return this.sendersField;
            }
            set {
                this.sendersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class Sender {
        
        private System.Nullable<int> sender_idField;
        
        private bool sender_idFieldSpecified;
        
        private string sender_nameField;
        
        private string activeField;
        
        private string defaultField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> sender_id {
            get {
                return this.sender_idField;
            }
            set {
                this.sender_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sender_idSpecified {
            get {
                return this.sender_idFieldSpecified;
            }
            set {
                this.sender_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string sender_name {
            get {
                return this.sender_nameField;
            }
            set {
                this.sender_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string @default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class RecipientsReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private RecipientFromPhoneBook[] recipientsField;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public RecipientFromPhoneBook[] recipients {
            get {
                return this.recipientsField;
            }
            set {
                this.recipientsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class RecipientFromPhoneBook {
        
        private System.Nullable<int> idField;
        
        private bool idFieldSpecified;
        
        private string recipient_nameField;
        
        private string recipient_post_codeField;
        
        private string recipient_cityField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_name {
            get {
                return this.recipient_nameField;
            }
            set {
                this.recipient_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_post_code {
            get {
                return this.recipient_post_codeField;
            }
            set {
                this.recipient_post_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipient_city {
            get {
                return this.recipient_cityField;
            }
            set {
                this.recipient_cityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class AddressGroupsReturnObject {
        
        private string resultField;
        
        private string result_codeField;
        
        private string result_descriptionField;
        
        private AddressGroup[] address_groupsField;
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
            }
        }
        
        /// <remarks/>
        public string result_description {
            get {
                return this.result_descriptionField;
            }
            set {
                this.result_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public AddressGroup[] address_groups {
            get {
                return this.address_groupsField;
            }
            set {
                this.address_groupsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class AddressGroup {
        
        private System.Nullable<int> group_idField;
        
        private bool group_idFieldSpecified;
        
        private string group_nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool group_idSpecified {
            get {
                return this.group_idFieldSpecified;
            }
            set {
                this.group_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string group_name {
            get {
                return this.group_nameField;
            }
            set {
                this.group_nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://api.dormezo.pl/webservices.php")]
    public class DocumentFile {
        
        private string file_nameField;
        
        private byte[] file_contentField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string file_name {
            get {
                return this.file_nameField;
            }
            set {
                this.file_nameField = value;
            }
        }
        
        /// <remarks/>
        public byte[] file_content {
            get {
                return this.file_contentField;
            }
            set {
                this.file_contentField = value;
            }
        }
    }
}
