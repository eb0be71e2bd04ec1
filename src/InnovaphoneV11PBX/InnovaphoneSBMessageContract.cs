namespace InnovaphoneV11PBX
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserClear", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserClearRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int call;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public int cause;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("info", IsNullable=true)]
        public Info[] info;
        
        public UserClearRequest()
        {
        }
        
        public UserClearRequest(int call, int cause, Info[] info)
        {
            this.call = call;
            this.cause = cause;
            this.info = info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserClearResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserClearResponse
    {
        
        public UserClearResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserInfoTx", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserInfoRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int call;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public bool recv;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public string cdpn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        public string dsp;
        
        public UserInfoRequest()
        {
        }
        
        public UserInfoRequest(int call, bool recv, string cdpn, string key, string dsp)
        {
            this.call = call;
            this.recv = recv;
            this.cdpn = cdpn;
            this.key = key;
            this.dsp = dsp;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserInfoTxResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserInfoResponse
    {
        
        public UserInfoResponse()
        {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserPickup", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserPickupRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int user;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string cn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public int call;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public string group;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        public int reg;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute("info", IsNullable=true)]
        public Info[] info;
        
        public UserPickupRequest()
        {
        }
        
        public UserPickupRequest(int user, string cn, int call, string group, int reg, Info[] info)
        {
            this.user = user;
            this.cn = cn;
            this.call = call;
            this.group = group;
            this.reg = reg;
            this.info = info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserPickupResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserPickupResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int @return;
        
        public UserPickupResponse()
        {
        }
        
        public UserPickupResponse(int @return)
        {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserRedirect", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserRedirectRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int call;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string cn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public string e164;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public string h323;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("info", IsNullable=true)]
        public Info[] info;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=5)]
        public int rc;
        
        public UserRedirectRequest()
        {
        }
        
        public UserRedirectRequest(int call, string cn, string e164, string h323, Info[] info, int rc)
        {
            this.call = call;
            this.cn = cn;
            this.e164 = e164;
            this.h323 = h323;
            this.info = info;
            this.rc = rc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserRedirectResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserRedirectResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public bool @return;
        
        public UserRedirectResponse()
        {
        }
        
        public UserRedirectResponse(bool @return)
        {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserReroute", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserRerouteRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int call;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string cn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public string e164;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public string h323;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("info", IsNullable=true)]
        public Info[] info;
        
        public UserRerouteRequest()
        {
        }
        
        public UserRerouteRequest(int call, string cn, string e164, string h323, Info[] info)
        {
            this.call = call;
            this.cn = cn;
            this.e164 = e164;
            this.h323 = h323;
            this.info = info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserRerouteResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class UserRerouteResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public bool @return;
        
        public UserRerouteResponse()
        {
        }
        
        public UserRerouteResponse(bool @return)
        {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UserFindDestination", WrapperNamespace = "http://innovaphone.com/pbx", IsWrapped = true)]
    public class UserFindDestinationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public int user;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string e164;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public string h323;
        
        public UserFindDestinationRequest()
        {
        }
        
        public UserFindDestinationRequest(int user, string e164, string h323)
        {
            this.user = user;
            this.e164 = e164;
            this.h323 = h323;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UserFindDestinationResponse", WrapperNamespace = "http://innovaphone.com/pbx", IsWrapped = true)]
    public class UserFindDestinationResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public bool @return;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public UserInfo user1;
        
        public UserFindDestinationResponse()
        {
        }
        
        public UserFindDestinationResponse(bool @return, InnovaphoneV11PBX.UserInfo user1)
        {
            this.@return = @return;
            this.user1 = user1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindUser", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class FindUserRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        public string v501;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=1)]
        public string v700;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=2)]
        public string v800;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=3)]
        public string vx1100;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=4)]
        public string cn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=5)]
        public string h323;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=6)]
        public string e164;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=7)]
        public int count;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=8)]
        public int next;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=9)]
        public bool nohide;
        
        public FindUserRequest()
        {
        }
        
        public FindUserRequest(string v501, string v700, string v800, string vx1100, string cn, string h323, string e164, int count, int next, bool nohide)
        {
            this.v501 = v501;
            this.v700 = v700;
            this.v800 = v800;
            this.vx1100 = vx1100;
            this.cn = cn;
            this.h323 = h323;
            this.e164 = e164;
            this.count = count;
            this.next = next;
            this.nohide = nohide;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindUserResponse", WrapperNamespace="http://innovaphone.com/pbx", IsWrapped=true)]
    public class FindUserResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://innovaphone.com/pbx", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("user")]
        public UserInfo[] @return;
        
        public FindUserResponse()
        {
        }
        
        public FindUserResponse(UserInfo[] @return)
        {
            this.@return = @return;
        }
    }
}
