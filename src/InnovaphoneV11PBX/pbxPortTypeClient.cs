namespace InnovaphoneV11PBX {
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    public class pbxPortTypeClient : System.ServiceModel.ClientBase<pbxPortType>, pbxPortType {
        
        public pbxPortTypeClient() : 
                base(pbxPortTypeClient.GetDefaultBinding(), pbxPortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.pbxPort.ToString();
        }
        
        public pbxPortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(pbxPortTypeClient.GetBindingForEndpoint(endpointConfiguration), pbxPortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public pbxPortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(pbxPortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public pbxPortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(pbxPortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public pbxPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VersionResponse pbxPortType.Version(VersionRequest request) {
            return base.Channel.Version(request);
        }
        
        public int Version(out string GatekeeperID, out string Location, out string FirmwareVersion, out string SerialNumber) {
            VersionRequest inValue = new VersionRequest();
            VersionResponse retVal = ((pbxPortType)(this)).Version(inValue);
            GatekeeperID = retVal.GatekeeperID;
            Location = retVal.Location;
            FirmwareVersion = retVal.FirmwareVersion;
            SerialNumber = retVal.SerialNumber;
            return retVal.VersionResult;
        }
        
        public System.Threading.Tasks.Task<VersionResponse> VersionAsync(VersionRequest request) {
            return base.Channel.VersionAsync(request);
        }
        
        public int Echo(int session, int key) {
            return base.Channel.Echo(session, key);
        }
        
        public System.Threading.Tasks.Task<int> EchoAsync(int session, int key) {
            return base.Channel.EchoAsync(session, key);
        }
        
        public string Admin(string xml) {
            return base.Channel.Admin(xml);
        }
        
        public System.Threading.Tasks.Task<string> AdminAsync(string xml) {
            return base.Channel.AdminAsync(xml);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        InitializeResponse pbxPortType.Initialize(InitializeRequest request) {
            return base.Channel.Initialize(request);
        }
        
        public int Initialize(string user, string appl, bool v, bool v501, bool v700, bool v800, bool vx1100, out int key) {
            InitializeRequest inValue = new InitializeRequest();
            inValue.user = user;
            inValue.appl = appl;
            inValue.v = v;
            inValue.v501 = v501;
            inValue.v700 = v700;
            inValue.v800 = v800;
            inValue.vx1100 = vx1100;
            InitializeResponse retVal = ((pbxPortType)(this)).Initialize(inValue);
            key = retVal.key;
            return retVal.@return;
        }
        
        public System.Threading.Tasks.Task<InitializeResponse> InitializeAsync(InitializeRequest request) {
            return base.Channel.InitializeAsync(request);
        }
        
        public void End(int session) {
            base.Channel.End(session);
        }
        
        public System.Threading.Tasks.Task EndAsync(int session) {
            return base.Channel.EndAsync(session);
        }
        
        public AnyInfo Poll(int session) {
            return base.Channel.Poll(session);
        }
        
        public System.Threading.Tasks.Task<AnyInfo> PollAsync(int session) {
            return base.Channel.PollAsync(session);
        }
        
        public string License(int session, string name) {
            return base.Channel.License(session, name);
        }
        
        public System.Threading.Tasks.Task<string> LicenseAsync(int session, string name) {
            return base.Channel.LicenseAsync(session, name);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DevicesResponse pbxPortType.Devices(DevicesRequest request) {
            return base.Channel.Devices(request);
        }
        
        public Device[] Devices(int session, string user) {
            DevicesRequest inValue = new DevicesRequest();
            inValue.session = session;
            inValue.user = user;
            DevicesResponse retVal = ((pbxPortType)(this)).Devices(inValue);
            return retVal.Device;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DevicesResponse> pbxPortType.DevicesAsync(DevicesRequest request) {
            return base.Channel.DevicesAsync(request);
        }
        
        public System.Threading.Tasks.Task<DevicesResponse> DevicesAsync(int session, string user) {
            DevicesRequest inValue = new DevicesRequest();
            inValue.session = session;
            inValue.user = user;
            return ((pbxPortType)(this)).DevicesAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        CallsResponse pbxPortType.Calls(CallsRequest request) {
            return base.Channel.Calls(request);
        }
        
        public CallInfo[] Calls(int session, string user) {
            CallsRequest inValue = new CallsRequest();
            inValue.session = session;
            inValue.user = user;
            CallsResponse retVal = ((pbxPortType)(this)).Calls(inValue);
            return retVal.CallInfo;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CallsResponse> pbxPortType.CallsAsync(CallsRequest request) {
            return base.Channel.CallsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CallsResponse> CallsAsync(int session, string user) {
            CallsRequest inValue = new CallsRequest();
            inValue.session = session;
            inValue.user = user;
            return ((pbxPortType)(this)).CallsAsync(inValue);
        }
        
        public int UserInitialize(int session, string user, bool xfer, bool disc, string hw) {
            return base.Channel.UserInitialize(session, user, xfer, disc, hw);
        }
        
        public System.Threading.Tasks.Task<int> UserInitializeAsync(int session, string user, bool xfer, bool disc, string hw) {
            return base.Channel.UserInitializeAsync(session, user, xfer, disc, hw);
        }
        
        public void UserEnd(int user) {
            base.Channel.UserEnd(user);
        }
        
        public System.Threading.Tasks.Task UserEndAsync(int user) {
            return base.Channel.UserEndAsync(user);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UserCallResponse pbxPortType.UserCall(UserCallRequest request) {
            return base.Channel.UserCall(request);
        }
        
        public int UserCall(int user, string cn, string e164, string h323, int reg, Info[] info, int rc, string srce164) {
            UserCallRequest inValue = new UserCallRequest();
            inValue.user = user;
            inValue.cn = cn;
            inValue.e164 = e164;
            inValue.h323 = h323;
            inValue.reg = reg;
            inValue.info = info;
            inValue.rc = rc;
            inValue.srce164 = srce164;
            UserCallResponse retVal = ((pbxPortType)(this)).UserCall(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UserCallResponse> pbxPortType.UserCallAsync(UserCallRequest request) {
            return base.Channel.UserCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<UserCallResponse> UserCallAsync(int user, string cn, string e164, string h323, int reg, Info[] info, int rc, string srce164) {
            UserCallRequest inValue = new UserCallRequest();
            inValue.user = user;
            inValue.cn = cn;
            inValue.e164 = e164;
            inValue.h323 = h323;
            inValue.reg = reg;
            inValue.info = info;
            inValue.rc = rc;
            inValue.srce164 = srce164;
            return ((pbxPortType)(this)).UserCallAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UserClearResponse pbxPortType.UserClear(UserClearRequest request) {
            return base.Channel.UserClear(request);
        }
        
        public void UserClear(int call, int cause, Info[] info) {
            UserClearRequest inValue = new UserClearRequest();
            inValue.call = call;
            inValue.cause = cause;
            inValue.info = info;
            ((pbxPortType)(this)).UserClear(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UserClearResponse> pbxPortType.UserClearAsync(UserClearRequest request) {
            return base.Channel.UserClearAsync(request);
        }
        
        public System.Threading.Tasks.Task<UserClearResponse> UserClearAsync(int call, int cause, Info[] info) {
            UserClearRequest inValue = new UserClearRequest();
            inValue.call = call;
            inValue.cause = cause;
            inValue.info = info;
            return ((pbxPortType)(this)).UserClearAsync(inValue);
        }
        
        public void UserConnect(int call) {
            base.Channel.UserConnect(call);
        }
        
        public System.Threading.Tasks.Task UserConnectAsync(int call) {
            return base.Channel.UserConnectAsync(call);
        }
        
        public void UserRc(int call, int rc) {
            base.Channel.UserRc(call, rc);
        }
        
        public System.Threading.Tasks.Task UserRcAsync(int call, int rc) {
            return base.Channel.UserRcAsync(call, rc);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UserInfoResponse pbxPortType.UserInfo(UserInfoRequest request) {
            return base.Channel.UserInfo(request);
        }
        
        public void UserInfo(int call, bool recv, string cdpn, string key, string dsp) {
            UserInfoRequest inValue = new UserInfoRequest();
            inValue.call = call;
            inValue.recv = recv;
            inValue.cdpn = cdpn;
            inValue.key = key;
            inValue.dsp = dsp;
            ((pbxPortType)(this)).UserInfo(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UserInfoResponse> pbxPortType.UserInfoAsync(UserInfoRequest request) {
            return base.Channel.UserInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<UserInfoResponse> UserInfoAsync(int call, bool recv, string cdpn, string key, string dsp) {
            UserInfoRequest inValue = new UserInfoRequest();
            inValue.call = call;
            inValue.recv = recv;
            inValue.cdpn = cdpn;
            inValue.key = key;
            inValue.dsp = dsp;
            return ((pbxPortType)(this)).UserInfoAsync(inValue);
        }
        
        public void UserDTMF(int call, bool recv, string dtmf) {
            base.Channel.UserDTMF(call, recv, dtmf);
        }
        
        public System.Threading.Tasks.Task UserDTMFAsync(int call, bool recv, string dtmf) {
            return base.Channel.UserDTMFAsync(call, recv, dtmf);
        }
        
        public void UserUUI(int call, bool recv, string uui) {
            base.Channel.UserUUI(call, recv, uui);
        }
        
        public System.Threading.Tasks.Task UserUUIAsync(int call, bool recv, string uui) {
            return base.Channel.UserUUIAsync(call, recv, uui);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UserPickupResponse pbxPortType.UserPickup(UserPickupRequest request) {
            return base.Channel.UserPickup(request);
        }
        
        public int UserPickup(int user, string cn, int call, string group, int reg, Info[] info) {
            UserPickupRequest inValue = new UserPickupRequest();
            inValue.user = user;
            inValue.cn = cn;
            inValue.call = call;
            inValue.group = group;
            inValue.reg = reg;
            inValue.info = info;
            UserPickupResponse retVal = ((pbxPortType)(this)).UserPickup(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UserPickupResponse> pbxPortType.UserPickupAsync(UserPickupRequest request) {
            return base.Channel.UserPickupAsync(request);
        }
        
        public System.Threading.Tasks.Task<UserPickupResponse> UserPickupAsync(int user, string cn, int call, string group, int reg, Info[] info) {
            UserPickupRequest inValue = new UserPickupRequest();
            inValue.user = user;
            inValue.cn = cn;
            inValue.call = call;
            inValue.group = group;
            inValue.reg = reg;
            inValue.info = info;
            return ((pbxPortType)(this)).UserPickupAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UserRedirectResponse pbxPortType.UserRedirect(UserRedirectRequest request) {
            return base.Channel.UserRedirect(request);
        }
        
        public bool UserRedirect(int call, string cn, string e164, string h323, Info[] info, int rc) {
            UserRedirectRequest inValue = new UserRedirectRequest();
            inValue.call = call;
            inValue.cn = cn;
            inValue.e164 = e164;
            inValue.h323 = h323;
            inValue.info = info;
            inValue.rc = rc;
            UserRedirectResponse retVal = ((pbxPortType)(this)).UserRedirect(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UserRedirectResponse> pbxPortType.UserRedirectAsync(UserRedirectRequest request) {
            return base.Channel.UserRedirectAsync(request);
        }
        
        public System.Threading.Tasks.Task<UserRedirectResponse> UserRedirectAsync(int call, string cn, string e164, string h323, Info[] info, int rc) {
            UserRedirectRequest inValue = new UserRedirectRequest();
            inValue.call = call;
            inValue.cn = cn;
            inValue.e164 = e164;
            inValue.h323 = h323;
            inValue.info = info;
            inValue.rc = rc;
            return ((pbxPortType)(this)).UserRedirectAsync(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UserRerouteResponse pbxPortType.UserReroute(UserRerouteRequest request) {
            return base.Channel.UserReroute(request);
        }
        
        public bool UserReroute(int call, string cn, string e164, string h323, Info[] info) {
            UserRerouteRequest inValue = new UserRerouteRequest();
            inValue.call = call;
            inValue.cn = cn;
            inValue.e164 = e164;
            inValue.h323 = h323;
            inValue.info = info;
            UserRerouteResponse retVal = ((pbxPortType)(this)).UserReroute(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UserRerouteResponse> pbxPortType.UserRerouteAsync(UserRerouteRequest request) {
            return base.Channel.UserRerouteAsync(request);
        }
        
        public System.Threading.Tasks.Task<UserRerouteResponse> UserRerouteAsync(int call, string cn, string e164, string h323, Info[] info) {
            UserRerouteRequest inValue = new UserRerouteRequest();
            inValue.call = call;
            inValue.cn = cn;
            inValue.e164 = e164;
            inValue.h323 = h323;
            inValue.info = info;
            return ((pbxPortType)(this)).UserRerouteAsync(inValue);
        }
        
        public void UserTransfer(int a, int b) {
            base.Channel.UserTransfer(a, b);
        }
        
        public System.Threading.Tasks.Task UserTransferAsync(int a, int b) {
            return base.Channel.UserTransferAsync(a, b);
        }
        
        public void UserMediaTransfer(int a, int b, bool user, bool peer) {
            base.Channel.UserMediaTransfer(a, b, user, peer);
        }
        
        public System.Threading.Tasks.Task UserMediaTransferAsync(int a, int b, bool user, bool peer) {
            return base.Channel.UserMediaTransferAsync(a, b, user, peer);
        }
        
        public void UserCtComplete(int call, string e164, string h323) {
            base.Channel.UserCtComplete(call, e164, h323);
        }
        
        public System.Threading.Tasks.Task UserCtCompleteAsync(int call, string e164, string h323) {
            return base.Channel.UserCtCompleteAsync(call, e164, h323);
        }
        
        public void UserHold(int call, bool remote) {
            base.Channel.UserHold(call, remote);
        }
        
        public System.Threading.Tasks.Task UserHoldAsync(int call, bool remote) {
            return base.Channel.UserHoldAsync(call, remote);
        }
        
        public void UserRetrieve(int call) {
            base.Channel.UserRetrieve(call);
        }
        
        public System.Threading.Tasks.Task UserRetrieveAsync(int call) {
            return base.Channel.UserRetrieveAsync(call);
        }
        
        public int UserPark(int call, string cn, int position) {
            return base.Channel.UserPark(call, cn, position);
        }
        
        public System.Threading.Tasks.Task<int> UserParkAsync(int call, string cn, int position) {
            return base.Channel.UserParkAsync(call, cn, position);
        }
        
        public int UserMessage(int user, string e164, string h323, string msg, string src_e164, string src_h323) {
            return base.Channel.UserMessage(user, e164, h323, msg, src_e164, src_h323);
        }
        
        public System.Threading.Tasks.Task<int> UserMessageAsync(int user, string e164, string h323, string msg, string src_e164, string src_h323) {
            return base.Channel.UserMessageAsync(user, e164, h323, msg, src_e164, src_h323);
        }
        
        public string UserLocalNum(int user, string num) {
            return base.Channel.UserLocalNum(user, num);
        }
        
        public System.Threading.Tasks.Task<string> UserLocalNumAsync(int user, string num) {
            return base.Channel.UserLocalNumAsync(user, num);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UserFindDestinationResponse pbxPortType.UserFindDestination(UserFindDestinationRequest request) {
            return base.Channel.UserFindDestination(request);
        }
        
        public bool UserFindDestination(int user, string e164, string h323, out UserInfo user1) {
            UserFindDestinationRequest inValue = new UserFindDestinationRequest();
            inValue.user = user;
            inValue.e164 = e164;
            inValue.h323 = h323;
            UserFindDestinationResponse retVal = ((pbxPortType)(this)).UserFindDestination(inValue);
            user1 = retVal.user1;
            return retVal.@return;
        }
        
        public System.Threading.Tasks.Task<UserFindDestinationResponse> UserFindDestinationAsync(UserFindDestinationRequest request) {
            return base.Channel.UserFindDestinationAsync(request);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        FindUserResponse pbxPortType.FindUser(FindUserRequest request) {
            return base.Channel.FindUser(request);
        }

        public UserInfo[] FindUser(string v501, string v700, string v800, string vx1100, string cn, string h323, string e164, int count, int next, bool nohide) {
            FindUserRequest inValue = new FindUserRequest();
            inValue.v501 = v501;
            inValue.v700 = v700;
            inValue.v800 = v800;
            inValue.vx1100 = vx1100;
            inValue.cn = cn;
            inValue.h323 = h323;
            inValue.e164 = e164;
            inValue.count = count;
            inValue.next = next;
            inValue.nohide = nohide;
            FindUserResponse retVal = ((pbxPortType)(this)).FindUser(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindUserResponse> pbxPortType.FindUserAsync(FindUserRequest request) {
            return base.Channel.FindUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<FindUserResponse> FindUserAsync(string v501, string v700, string v800, string vx1100, string cn, string h323, string e164, int count, int next, bool nohide) {
            FindUserRequest inValue = new FindUserRequest();
            inValue.v501 = v501;
            inValue.v700 = v700;
            inValue.v800 = v800;
            inValue.vx1100 = vx1100;
            inValue.cn = cn;
            inValue.h323 = h323;
            inValue.e164 = e164;
            inValue.count = count;
            inValue.next = next;
            inValue.nohide = nohide;
            return ((pbxPortType)(this)).FindUserAsync(inValue);
        }
        
        public bool UserLicense(string guid, string type) {
            return base.Channel.UserLicense(guid, type);
        }
        
        public System.Threading.Tasks.Task<bool> UserLicenseAsync(string guid, string type) {
            return base.Channel.UserLicenseAsync(guid, type);
        }
        
        public int SetPresence(Presence presence, bool im, string contact, string guid, string h323) {
            return base.Channel.SetPresence(presence, im, contact, guid, h323);
        }
        
        public System.Threading.Tasks.Task<int> SetPresenceAsync(Presence presence, bool im, string contact, string guid, string h323) {
            return base.Channel.SetPresenceAsync(presence, im, contact, guid, h323);
        }
        
        public string LocationUrl(string v501, string v700, string v800, string vx1100, string loc, bool tls) {
            return base.Channel.LocationUrl(v501, v700, v800, vx1100, loc, tls);
        }
        
        public System.Threading.Tasks.Task<string> LocationUrlAsync(string v501, string v700, string v800, string vx1100, string loc, bool tls) {
            return base.Channel.LocationUrlAsync(v501, v700, v800, vx1100, loc, tls);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.pbxPort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.pbxPort)) {
                return new System.ServiceModel.EndpointAddress("http://192.168.0.1/PBX0/user.soap");
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return pbxPortTypeClient.GetBindingForEndpoint(EndpointConfiguration.pbxPort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return pbxPortTypeClient.GetEndpointAddress(EndpointConfiguration.pbxPort);
        }
        
        public enum EndpointConfiguration {
            
            pbxPort,
        }
    }
}
