namespace cobasb101Stub.Webservice {
    using System.Runtime.Serialization;
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="errorInfo", Namespace="urn:cobasb101Stub")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(errorInfo[]))]
    public partial class errorInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int errorCodeField;
        
        private string errorDetailsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string errorDetails {
            get {
                return this.errorDetailsField;
            }
            set {
                this.errorDetailsField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:cobasb101Stub", ConfigurationName="cobasb101Stub.Webservice.Cobasb101")]
    public interface Cobasb101 {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/getActivationGUID", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(errorInfo[]), Action="urn:cobasb101Stub/getActivationGUID", Name="dsfault", Namespace="urn:cobasb101Stub")]
        string getActivationGUID();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/validateNHI", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(errorInfo[]), Action="urn:cobasb101Stub/validateNHI", Name="dsfault", Namespace="urn:cobasb101Stub")]
        bool validateNHI(string NHI);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/logEscMessage", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(errorInfo[]), Action="urn:cobasb101Stub/logEscMessage", Name="dsfault", Namespace="urn:cobasb101Stub")]
        bool logEscMessage(string deviceSerialNo, string activationGUID, string messageDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/Ping", ReplyAction="*")]
        double Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/CheckUpdateAvailable", ReplyAction="*")]
        string CheckUpdateAvailable(string clientVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/checkDeviceRegistration", ReplyAction="*")]
        string checkDeviceRegistration(string deviceSerialNo, string activationGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/uploadResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(errorInfo[]), Action="urn:cobasb101Stub/uploadResult", Name="dsfault", Namespace="urn:cobasb101Stub")]
        double uploadResult(string deviceSerialNo, string activationGUID, string RAW_POCT_OBS);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/GetUpdateText", ReplyAction="*")]
        string GetUpdateText();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobasb101Stub/CheckUpdateAvailable2", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(errorInfo[]), Action="urn:cobasb101Stub/CheckUpdateAvailable2", Name="dsfault", Namespace="urn:cobasb101Stub")]
        string CheckUpdateAvailable2(string clientVersion, string applicationGUID);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface Cobasb101Channel : cobasb101Stub.Webservice.Cobasb101, System.ServiceModel.IClientChannel {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class Cobasb101Client : System.ServiceModel.ClientBase<cobasb101Stub.Webservice.Cobasb101>, cobasb101Stub.Webservice.Cobasb101 {
        
        public Cobasb101Client() {
        }
        
        public Cobasb101Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Cobasb101Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Cobasb101Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Cobasb101Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string getActivationGUID() {
            return base.Channel.getActivationGUID();
        }
        
        public bool validateNHI(string NHI) {
            return base.Channel.validateNHI(NHI);
        }
        
        public bool logEscMessage(string deviceSerialNo, string activationGUID, string messageDetails) {
            return base.Channel.logEscMessage(deviceSerialNo, activationGUID, messageDetails);
        }
        
        public double Ping() {
            return base.Channel.Ping();
        }
        
        public string CheckUpdateAvailable(string clientVersion) {
            return base.Channel.CheckUpdateAvailable(clientVersion);
        }
        
        public string checkDeviceRegistration(string deviceSerialNo, string activationGUID) {
            return base.Channel.checkDeviceRegistration(deviceSerialNo, activationGUID);
        }
        
        public double uploadResult(string deviceSerialNo, string activationGUID, string RAW_POCT_OBS) {
            return base.Channel.uploadResult(deviceSerialNo, activationGUID, RAW_POCT_OBS);
        }
        
        public string GetUpdateText() {
            return base.Channel.GetUpdateText();
        }
        
        public string CheckUpdateAvailable2(string clientVersion, string applicationGUID) {
            return base.Channel.CheckUpdateAvailable2(clientVersion, applicationGUID);
        }
    }
}
