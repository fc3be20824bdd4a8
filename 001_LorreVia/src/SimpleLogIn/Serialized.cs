#pragma warning disable 1591

namespace LorreVia.SimpleLogIn {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(statusResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(phoneByUserResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(startActivationResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(syncronizeActivationResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getPinActivationResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getLineSipDataResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(sipLineData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getOSSStatusResp))]
    public abstract class serialized : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler;
                handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged3, propertyChanged2);
                }
                while ((handler != propertyChanged2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler;
                handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged3, propertyChanged2);
                }
                while ((handler != propertyChanged2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(phoneByUserResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(startActivationResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(syncronizeActivationResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getPinActivationResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getLineSipDataResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getOSSStatusResp))]
    public partial class statusResponse : serialized {
        
        private int statusField;
        
        private string statusDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string statusDescription {
            get {
                return this.statusDescriptionField;
            }
            set {
                this.statusDescriptionField = value;
                this.RaisePropertyChanged("statusDescription");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    public partial class phoneByUserResp : statusResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    public partial class startActivationResp : statusResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    public partial class syncronizeActivationResp : statusResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    public partial class getPinActivationResp : statusResponse {
        
        private string mailField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
                this.RaisePropertyChanged("mail");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    public partial class getLineSipDataResp : statusResponse {
        
        private string sipUserField;
        
        private string sipPasswordField;
        
        private string sipDomainField;
        
        private string prinelioKeyField;
        
        private string phoneNbrField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sipUser {
            get {
                return this.sipUserField;
            }
            set {
                this.sipUserField = value;
                this.RaisePropertyChanged("sipUser");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string sipPassword {
            get {
                return this.sipPasswordField;
            }
            set {
                this.sipPasswordField = value;
                this.RaisePropertyChanged("sipPassword");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string sipDomain {
            get {
                return this.sipDomainField;
            }
            set {
                this.sipDomainField = value;
                this.RaisePropertyChanged("sipDomain");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string prinelioKey {
            get {
                return this.prinelioKeyField;
            }
            set {
                this.prinelioKeyField = value;
                this.RaisePropertyChanged("prinelioKey");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string phoneNbr {
            get {
                return this.phoneNbrField;
            }
            set {
                this.phoneNbrField = value;
                this.RaisePropertyChanged("phoneNbr");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    public partial class sipLineData : serialized {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://acs.example/")]
    public partial class getOSSStatusResp : statusResponse {
    }
}

#pragma warning restore 1591
