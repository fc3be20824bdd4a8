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
}

#pragma warning restore 1591
