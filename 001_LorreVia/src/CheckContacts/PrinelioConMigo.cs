#pragma warning disable 1591

namespace LorreVia.CheckContacts {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="newDevice", WrapperNamespace="http://services.example/", IsWrapped=true)]
    public class newDeviceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DEVICE_ID;
        
        public newDeviceRequest() {
        }
        
        public newDeviceRequest(string DEVICE_ID) {
            this.DEVICE_ID = DEVICE_ID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="newDeviceResponse", WrapperNamespace="http://services.example/", IsWrapped=true)]
    public class newDeviceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public newDeviceResponse() {
        }
        
        public newDeviceResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="newSipLines", WrapperNamespace="http://services.example/", IsWrapped=true)]
    public class newSipLinesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sipLinesString;
        
        public newSipLinesRequest() {
        }
        
        public newSipLinesRequest(string sipLinesString) {
            this.sipLinesString = sipLinesString;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="newSipLinesResponse", WrapperNamespace="http://services.example/", IsWrapped=true)]
    public class newSipLinesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int @return;
        
        public newSipLinesResponse() {
        }
        
        public newSipLinesResponse(int @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="newDeviceContacs", WrapperNamespace="http://services.example/", IsWrapped=true)]
    public class newDeviceContacsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contactsString;
        
        public newDeviceContacsRequest() {
        }
        
        public newDeviceContacsRequest(string contactsString) {
            this.contactsString = contactsString;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public partial class NewPrinelioDeviceContacs {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="newDeviceContacsResponse", WrapperNamespace="http://services.example/", IsWrapped=true)]
    public class newDeviceContacsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.CheckContacts.NewPrinelioDeviceContacs @return;
        
        public newDeviceContacsResponse() {
        }
        
        public newDeviceContacsResponse(LorreVia.CheckContacts.NewPrinelioDeviceContacs @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface PrinelioConMigo {
        
        // CODEGEN: Generating message contract since the wrapper name (newDevice) of message newDevice does not match the default value newDevice
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/PrinelioConMigo/newDeviceRequest", ReplyAction="http://services.example/PrinelioConMigo/newDeviceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        newDeviceResponse newDevice(newDeviceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (newSipLines) of message newSipLines does not match the default value newSipLines
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/PrinelioConMigo/newSipLinesRequest", ReplyAction="http://services.example/PrinelioConMigo/newSipLinesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        newSipLinesResponse newSipLines(newSipLinesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (newDeviceContacs) of message newDeviceContacs does not match the default value newDeviceContacs
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/PrinelioConMigo/newDeviceContacsRequest", ReplyAction="http://services.example/PrinelioConMigo/newDeviceContacsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        newDeviceContacsResponse newDeviceContacs(newDeviceContacsRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PrinelioConMigoClient : System.ServiceModel.ClientBase<LorreVia.CheckContacts.PrinelioConMigo>, LorreVia.CheckContacts.PrinelioConMigo {
        
        public PrinelioConMigoClient() {
        }
        
        public PrinelioConMigoClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PrinelioConMigoClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PrinelioConMigoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PrinelioConMigoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.CheckContacts.newDeviceResponse LorreVia.CheckContacts.PrinelioConMigo.newDevice(LorreVia.CheckContacts.newDeviceRequest request) {
            return base.Channel.newDevice(request);
        }
        
        public string newDevice(string DEVICE_ID) {
            LorreVia.CheckContacts.newDeviceRequest inValue = new LorreVia.CheckContacts.newDeviceRequest();
            inValue.DEVICE_ID = DEVICE_ID;
            LorreVia.CheckContacts.newDeviceResponse retVal = ((LorreVia.CheckContacts.PrinelioConMigo)(this)).newDevice(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.CheckContacts.newSipLinesResponse LorreVia.CheckContacts.PrinelioConMigo.newSipLines(LorreVia.CheckContacts.newSipLinesRequest request) {
            return base.Channel.newSipLines(request);
        }
        
        public int newSipLines(string sipLinesString) {
            LorreVia.CheckContacts.newSipLinesRequest inValue = new LorreVia.CheckContacts.newSipLinesRequest();
            inValue.sipLinesString = sipLinesString;
            LorreVia.CheckContacts.newSipLinesResponse retVal = ((LorreVia.CheckContacts.PrinelioConMigo)(this)).newSipLines(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.CheckContacts.newDeviceContacsResponse LorreVia.CheckContacts.PrinelioConMigo.newDeviceContacs(LorreVia.CheckContacts.newDeviceContacsRequest request) {
            return base.Channel.newDeviceContacs(request);
        }
        
        public LorreVia.CheckContacts.NewPrinelioDeviceContacs newDeviceContacs(string contactsString) {
            LorreVia.CheckContacts.newDeviceContacsRequest inValue = new LorreVia.CheckContacts.newDeviceContacsRequest();
            inValue.contactsString = contactsString;
            LorreVia.CheckContacts.newDeviceContacsResponse retVal = ((LorreVia.CheckContacts.PrinelioConMigo)(this)).newDeviceContacs(inValue);
            return retVal.@return;
        }
    }
}
#pragma warning restore 1591
