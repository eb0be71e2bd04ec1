namespace InnovaphoneV11PBX {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class AnyInfo {
        
        [System.Xml.Serialization.XmlElementAttribute("user", Order=0)]
        public UserInfo[] user;
        
        [System.Xml.Serialization.XmlElementAttribute("call", Order=1)]
        public CallInfo[] call;
        
        [System.Xml.Serialization.XmlElementAttribute("reg", Order=2)]
        public RegInfo[] reg;
        
        [System.Xml.Serialization.XmlElementAttribute("info", Order=3)]
        public Info[] info;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class UserInfo {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool active;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string cn;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string dn;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string type;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string e164;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string h323;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int state;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int channel;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int alert;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string guid;
        
        [System.Xml.Serialization.XmlElementAttribute("groups", Order=10)]
        public Group[] groups;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string loc;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string node;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string nodenum;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string @object;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool cfg;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cfgSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public Presence presence;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string domain;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool h323email;
        
        [System.Xml.Serialization.XmlElementAttribute("email", Order=19)]
        public string[] email;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string fake;
        
        [System.Xml.Serialization.XmlElementAttribute("info", Order=21)]
        public Info[] info;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class CallInfo {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int user;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int call;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int reg;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool active;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int state;
        
        [System.Xml.Serialization.XmlElementAttribute("No", Order=5)]
        public No[] No;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string msg;
        
        [System.Xml.Serialization.XmlElementAttribute("info", Order=7)]
        public Info[] info;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class No {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string type;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string cn;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string dn;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string e164;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string h323;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class Info {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string type;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int vali;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string vals;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class Group {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string group;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool active;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class Presence {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PresenceStatus status;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PresenceActivity activity;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activitySpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string note;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class RegInfo {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public class Device {
    }
}
