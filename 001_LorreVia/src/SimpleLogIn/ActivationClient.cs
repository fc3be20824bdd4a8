#pragma warning disable 1591

namespace LorreVia.SimpleLogIn {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetPinActivation", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetPinActivationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deviceId;
        
        public WSGetPinActivationRequest() {
        }
        
        public WSGetPinActivationRequest(string phone, string deviceId) {
            this.phone = phone;
            this.deviceId = deviceId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetPinActivationResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetPinActivationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.getPinActivationResp @return;
        
        public WSGetPinActivationResponse() {
        }
        
        public WSGetPinActivationResponse(LorreVia.SimpleLogIn.getPinActivationResp @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetTechData", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetTechDataRequest {
        
        public WSGetTechDataRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetTechDataResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetTechDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.sipLineData @return;
        
        public WSGetTechDataResponse() {
        }
        
        public WSGetTechDataResponse(LorreVia.SimpleLogIn.sipLineData @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSStartActivation", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSStartActivationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pin;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deviceId;
        
        public WSStartActivationRequest() {
        }
        
        public WSStartActivationRequest(string phone, string pin, string deviceId) {
            this.phone = phone;
            this.pin = pin;
            this.deviceId = deviceId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSStartActivationResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSStartActivationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.startActivationResp @return;
        
        public WSStartActivationResponse() {
        }
        
        public WSStartActivationResponse(LorreVia.SimpleLogIn.startActivationResp @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetOSSStatus", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetOSSStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deviceId;
        
        public WSGetOSSStatusRequest() {
        }
        
        public WSGetOSSStatusRequest(string phone, string deviceId) {
            this.phone = phone;
            this.deviceId = deviceId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetOSSStatusResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetOSSStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.getOSSStatusResp @return;
        
        public WSGetOSSStatusResponse() {
        }
        
        public WSGetOSSStatusResponse(LorreVia.SimpleLogIn.getOSSStatusResp @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetLineSipData", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetLineSipDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int line;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deviceId;
        
        public WSGetLineSipDataRequest() {
        }
        
        public WSGetLineSipDataRequest(string phone, int line, string deviceId) {
            this.phone = phone;
            this.line = line;
            this.deviceId = deviceId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetLineSipDataResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetLineSipDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.getLineSipDataResp @return;
        
        public WSGetLineSipDataResponse() {
        }
        
        public WSGetLineSipDataResponse(LorreVia.SimpleLogIn.getLineSipDataResp @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSNewServerErrorLog", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSNewServerErrorLogRequest {
        
        public WSNewServerErrorLogRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSNewServerErrorLogResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSNewServerErrorLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.statusResponse @return;
        
        public WSNewServerErrorLogResponse() {
        }
        
        public WSNewServerErrorLogResponse(LorreVia.SimpleLogIn.statusResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSSyncronizeActivation", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSSyncronizeActivationRequest {
        
        public WSSyncronizeActivationRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSSyncronizeActivationResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSSyncronizeActivationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.syncronizeActivationResp @return;
        
        public WSSyncronizeActivationResponse() {
        }
        
        public WSSyncronizeActivationResponse(LorreVia.SimpleLogIn.syncronizeActivationResp @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetPhoneByUser", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetPhoneByUserRequest {
        
        public WSGetPhoneByUserRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WSGetPhoneByUserResponse", WrapperNamespace="http://acs.example/", IsWrapped=true)]
    public class WSGetPhoneByUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://acs.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LorreVia.SimpleLogIn.phoneByUserResp @return;
        
        public WSGetPhoneByUserResponse() {
        }
        
        public WSGetPhoneByUserResponse(LorreVia.SimpleLogIn.phoneByUserResp @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ActivationClient : System.ServiceModel.ClientBase<LorreVia.SimpleLogIn.Activation>, LorreVia.SimpleLogIn.Activation {
        
        public ActivationClient() {
        }
        
        public ActivationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ActivationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActivationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActivationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSGetPinActivationResponse LorreVia.SimpleLogIn.Activation.WSGetPinActivation(LorreVia.SimpleLogIn.WSGetPinActivationRequest request) {
            return base.Channel.WSGetPinActivation(request);
        }
        
        public LorreVia.SimpleLogIn.getPinActivationResp WSGetPinActivation(string phone, string deviceId) {
            LorreVia.SimpleLogIn.WSGetPinActivationRequest inValue = new LorreVia.SimpleLogIn.WSGetPinActivationRequest();
            inValue.phone = phone;
            inValue.deviceId = deviceId;
            LorreVia.SimpleLogIn.WSGetPinActivationResponse retVal = ((LorreVia.SimpleLogIn.Activation)(this)).WSGetPinActivation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSGetTechDataResponse LorreVia.SimpleLogIn.Activation.WSGetTechData(LorreVia.SimpleLogIn.WSGetTechDataRequest request) {
            return base.Channel.WSGetTechData(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSStartActivationResponse LorreVia.SimpleLogIn.Activation.WSStartActivation(LorreVia.SimpleLogIn.WSStartActivationRequest request) {
            return base.Channel.WSStartActivation(request);
        }
        
        public LorreVia.SimpleLogIn.startActivationResp WSStartActivation(string phone, string pin, string deviceId) {
            LorreVia.SimpleLogIn.WSStartActivationRequest inValue = new LorreVia.SimpleLogIn.WSStartActivationRequest();
            inValue.phone = phone;
            inValue.pin = pin;
            inValue.deviceId = deviceId;
            LorreVia.SimpleLogIn.WSStartActivationResponse retVal = ((LorreVia.SimpleLogIn.Activation)(this)).WSStartActivation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSGetOSSStatusResponse LorreVia.SimpleLogIn.Activation.WSGetOSSStatus(LorreVia.SimpleLogIn.WSGetOSSStatusRequest request) {
            return base.Channel.WSGetOSSStatus(request);
        }
        
        public LorreVia.SimpleLogIn.getOSSStatusResp WSGetOSSStatus(string phone, string deviceId) {
            LorreVia.SimpleLogIn.WSGetOSSStatusRequest inValue = new LorreVia.SimpleLogIn.WSGetOSSStatusRequest();
            inValue.phone = phone;
            inValue.deviceId = deviceId;
            LorreVia.SimpleLogIn.WSGetOSSStatusResponse retVal = ((LorreVia.SimpleLogIn.Activation)(this)).WSGetOSSStatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSGetLineSipDataResponse LorreVia.SimpleLogIn.Activation.WSGetLineSipData(LorreVia.SimpleLogIn.WSGetLineSipDataRequest request) {
            return base.Channel.WSGetLineSipData(request);
        }
        
        public LorreVia.SimpleLogIn.getLineSipDataResp WSGetLineSipData(string phone, int line, string deviceId) {
            LorreVia.SimpleLogIn.WSGetLineSipDataRequest inValue = new LorreVia.SimpleLogIn.WSGetLineSipDataRequest();
            inValue.phone = phone;
            inValue.line = line;
            inValue.deviceId = deviceId;
            LorreVia.SimpleLogIn.WSGetLineSipDataResponse retVal = ((LorreVia.SimpleLogIn.Activation)(this)).WSGetLineSipData(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSNewServerErrorLogResponse LorreVia.SimpleLogIn.Activation.WSNewServerErrorLog(LorreVia.SimpleLogIn.WSNewServerErrorLogRequest request) {
            return base.Channel.WSNewServerErrorLog(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSSyncronizeActivationResponse LorreVia.SimpleLogIn.Activation.WSSyncronizeActivation(LorreVia.SimpleLogIn.WSSyncronizeActivationRequest request) {
            return base.Channel.WSSyncronizeActivation(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorreVia.SimpleLogIn.WSGetPhoneByUserResponse LorreVia.SimpleLogIn.Activation.WSGetPhoneByUser(LorreVia.SimpleLogIn.WSGetPhoneByUserRequest request) {
            return base.Channel.WSGetPhoneByUser(request);
        }
    }
}
#pragma warning restore 1591
