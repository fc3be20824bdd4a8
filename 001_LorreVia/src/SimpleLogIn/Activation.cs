using System.CodeDom.Compiler;
using System.ServiceModel;
namespace LorreVia.SimpleLogIn
{
    [ServiceContract(Namespace="http://acs.example/", ConfigurationName="SimpleLogIn.Activation")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface Activation
    {
        [ServiceKnownType(typeof(serialized))]
        [XmlSerializerFormat(SupportFaults=true)]
        [OperationContract(Action="", ReplyAction="*")]
        [return: MessageParameter(Name="return")]
        WSGetPinActivationResponse WSGetPinActivation(WSGetPinActivationRequest request);
        [ServiceKnownType(typeof(serialized))]
        [XmlSerializerFormat(SupportFaults=true)]
        [OperationContract(Action="", ReplyAction="*")]
        [return: MessageParameter(Name="return")]
        WSGetTechDataResponse WSGetTechData(WSGetTechDataRequest request);
        [ServiceKnownType(typeof(serialized))]
        [XmlSerializerFormat(SupportFaults=true)]
        [OperationContract(Action="", ReplyAction="*")]
        [return: MessageParameter(Name="return")]
        WSStartActivationResponse WSStartActivation(WSStartActivationRequest request);
        [ServiceKnownType(typeof(serialized))]
        [XmlSerializerFormat(SupportFaults=true)]
        [OperationContract(Action="", ReplyAction="*")]
        [return: MessageParameter(Name="return")]
        WSGetOSSStatusResponse WSGetOSSStatus(WSGetOSSStatusRequest request);
        [OperationContract(Action="", ReplyAction="*")]
        [ServiceKnownType(typeof(serialized))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        WSGetLineSipDataResponse WSGetLineSipData(WSGetLineSipDataRequest request);
        [ServiceKnownType(typeof(serialized))]
        [XmlSerializerFormat(SupportFaults=true)]
        [OperationContract(Action="", ReplyAction="*")]
        [return: MessageParameter(Name="return")]
        WSNewServerErrorLogResponse WSNewServerErrorLog(WSNewServerErrorLogRequest request);
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(serialized))]
        [OperationContract(Action="", ReplyAction="*")]
        [return: MessageParameter(Name="return")]
        WSSyncronizeActivationResponse WSSyncronizeActivation(WSSyncronizeActivationRequest request);
        [ServiceKnownType(typeof(serialized))]
        [XmlSerializerFormat(SupportFaults=true)]
        [OperationContract(Action="", ReplyAction="*")]
        [return: MessageParameter(Name="return")]
        WSGetPhoneByUserResponse WSGetPhoneByUser(WSGetPhoneByUserRequest request);
    }
}
