namespace InnovaphoneV11PBX {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://innovaphone.com/pbx", ConfigurationName="InnovaphoneV11PBX.pbxPortType")]
    public interface pbxPortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Version", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VersionResponse Version(VersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Version", ReplyAction="*")]
        System.Threading.Tasks.Task<VersionResponse> VersionAsync(VersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Echo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        int Echo(int session, int key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Echo", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<int> EchoAsync(int session, int key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Admin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string Admin(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Admin", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<string> AdminAsync(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Initialize", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InitializeResponse Initialize(InitializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Initialize", ReplyAction="*")]
        System.Threading.Tasks.Task<InitializeResponse> InitializeAsync(InitializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/End", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void End(int session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/End", ReplyAction="*")]
        System.Threading.Tasks.Task EndAsync(int session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Poll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        AnyInfo Poll(int session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Poll", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<AnyInfo> PollAsync(int session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/License", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string License(int session, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/License", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<string> LicenseAsync(int session, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Devices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Device")]
        DevicesResponse Devices(DevicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Devices", ReplyAction="*")]
        System.Threading.Tasks.Task<DevicesResponse> DevicesAsync(DevicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Calls", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CallInfo")]
        CallsResponse Calls(CallsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/Calls", ReplyAction="*")]
        System.Threading.Tasks.Task<CallsResponse> CallsAsync(CallsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserInitialize", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        int UserInitialize(int session, string user, bool xfer, bool disc, string hw);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserInitialize", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<int> UserInitializeAsync(int session, string user, bool xfer, bool disc, string hw);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserEnd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserEnd(int user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserEnd", ReplyAction="*")]
        System.Threading.Tasks.Task UserEndAsync(int user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserCall", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        UserCallResponse UserCall(UserCallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserCall", ReplyAction="*")]
        System.Threading.Tasks.Task<UserCallResponse> UserCallAsync(UserCallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserClear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UserClearResponse UserClear(UserClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserClear", ReplyAction="*")]
        System.Threading.Tasks.Task<UserClearResponse> UserClearAsync(UserClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserConnect", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserConnect(int call);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserConnect", ReplyAction="*")]
        System.Threading.Tasks.Task UserConnectAsync(int call);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserRc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserRc(int call, int rc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserRc", ReplyAction="*")]
        System.Threading.Tasks.Task UserRcAsync(int call, int rc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UserInfoResponse UserInfo(UserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<UserInfoResponse> UserInfoAsync(UserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserDTMF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserDTMF(int call, bool recv, string dtmf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserDTMF", ReplyAction="*")]
        System.Threading.Tasks.Task UserDTMFAsync(int call, bool recv, string dtmf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserUUI", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserUUI(int call, bool recv, string uui);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserUUI", ReplyAction="*")]
        System.Threading.Tasks.Task UserUUIAsync(int call, bool recv, string uui);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserPickup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        UserPickupResponse UserPickup(UserPickupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserPickup", ReplyAction="*")]
        System.Threading.Tasks.Task<UserPickupResponse> UserPickupAsync(UserPickupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserRedirect", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        UserRedirectResponse UserRedirect(UserRedirectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserRedirect", ReplyAction="*")]
        System.Threading.Tasks.Task<UserRedirectResponse> UserRedirectAsync(UserRedirectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserReroute", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        UserRerouteResponse UserReroute(UserRerouteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserReroute", ReplyAction="*")]
        System.Threading.Tasks.Task<UserRerouteResponse> UserRerouteAsync(UserRerouteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserTransfer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserTransfer(int a, int b);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task UserTransferAsync(int a, int b);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserMediaTransfer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserMediaTransfer(int a, int b, bool user, bool peer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserMediaTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task UserMediaTransferAsync(int a, int b, bool user, bool peer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserCtComplete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserCtComplete(int call, string e164, string h323);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserCtComplete", ReplyAction="*")]
        System.Threading.Tasks.Task UserCtCompleteAsync(int call, string e164, string h323);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserHold", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserHold(int call, bool remote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserHold", ReplyAction="*")]
        System.Threading.Tasks.Task UserHoldAsync(int call, bool remote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserRetrieve", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UserRetrieve(int call);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserRetrieve", ReplyAction="*")]
        System.Threading.Tasks.Task UserRetrieveAsync(int call);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserPark", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        int UserPark(int call, string cn, int position);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserPark", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<int> UserParkAsync(int call, string cn, int position);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        int UserMessage(int user, string e164, string h323, string msg, string src_e164, string src_h323);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserMessage", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<int> UserMessageAsync(int user, string e164, string h323, string msg, string src_e164, string src_h323);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserLocalNum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string UserLocalNum(int user, string num);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserLocalNum", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<string> UserLocalNumAsync(int user, string num);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserFindDestination", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UserFindDestinationResponse UserFindDestination(UserFindDestinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserFindDestination", ReplyAction="*")]
        System.Threading.Tasks.Task<UserFindDestinationResponse> UserFindDestinationAsync(UserFindDestinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/FindUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        FindUserResponse FindUser(FindUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/FindUser", ReplyAction="*")]
        System.Threading.Tasks.Task<FindUserResponse> FindUserAsync(FindUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        bool UserLicense(string guid, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/UserLicense", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<bool> UserLicenseAsync(string guid, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/SetPresence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        int SetPresence(Presence presence, bool im, string contact, string guid, string h323);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/SetPresence", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<int> SetPresenceAsync(Presence presence, bool im, string contact, string guid, string h323);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/LocationUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string LocationUrl(string v501, string v700, string v800, string vx1100, string loc, bool tls);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://innovaphone.com/pbx/LocationUrl", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<string> LocationUrlAsync(string v501, string v700, string v800, string vx1100, string loc, bool tls);
    }
}
