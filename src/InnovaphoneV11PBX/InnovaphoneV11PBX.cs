namespace InnovaphoneV11PBX {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Version", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class VersionRequest {
        
        public VersionRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersionResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class VersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int VersionResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string GatekeeperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public string Location;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public string FirmwareVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        public string SerialNumber;
        
        public VersionResponse() {
        }
        
        public VersionResponse(int VersionResult, string GatekeeperID, string Location, string FirmwareVersion, string SerialNumber) {
            this.VersionResult = VersionResult;
            this.GatekeeperID = GatekeeperID;
            this.Location = Location;
            this.FirmwareVersion = FirmwareVersion;
            this.SerialNumber = SerialNumber;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Initialize", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class InitializeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public string user;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string appl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public bool v;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public bool v501;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        public bool v700;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=5)]
        public bool v800;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=6)]
        public bool vx1100;
        
        public InitializeRequest() {
        }
        
        public InitializeRequest(string user, string appl, bool v, bool v501, bool v700, bool v800, bool vx1100) {
            this.user = user;
            this.appl = appl;
            this.v = v;
            this.v501 = v501;
            this.v700 = v700;
            this.v800 = v800;
            this.vx1100 = vx1100;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitializeResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class InitializeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int @return;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public int key;
        
        public InitializeResponse() {
        }
        
        public InitializeResponse(int @return, int key) {
            this.@return = @return;
            this.key = key;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Devices", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class DevicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int session;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string user;
        
        public DevicesRequest() {
        }
        
        public DevicesRequest(int session, string user) {
            this.session = session;
            this.user = user;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DevicesResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class DevicesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Device", IsNullable=true)]
        public Device[] Device;
        
        public DevicesResponse() {
        }
        
        public DevicesResponse(Device[] Device) {
            this.Device = Device;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Calls", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class CallsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int session;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string user;
        
        public CallsRequest() {
        }
        
        public CallsRequest(int session, string user) {
            this.session = session;
            this.user = user;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CallsResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class CallsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CallInfo", IsNullable=true)]
        public CallInfo[] CallInfo;
        
        public CallsResponse() {
        }
        
        public CallsResponse(CallInfo[] CallInfo) {
            this.CallInfo = CallInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserCall", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int user;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string cn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public string e164;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public string h323;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        public int reg;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute("info", IsNullable=true)]
        public Info[] info;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=6)]
        public int rc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=7)]
        public string srce164;
        
        public UserCallRequest() {
        }
        
        public UserCallRequest(int user, string cn, string e164, string h323, int reg, Info[] info, int rc, string srce164) {
            this.user = user;
            this.cn = cn;
            this.e164 = e164;
            this.h323 = h323;
            this.reg = reg;
            this.info = info;
            this.rc = rc;
            this.srce164 = srce164;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserCallResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int @return;
        
        public UserCallResponse() {
        }
        
        public UserCallResponse(int @return) {
            this.@return = @return;
        }
    }
}
