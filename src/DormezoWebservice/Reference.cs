namespace TorsaRel.DormezoWebservice {
    
    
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
}
