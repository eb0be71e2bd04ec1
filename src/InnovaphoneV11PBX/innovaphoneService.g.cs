namespace InnovaphoneV11PBX {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public enum PresenceStatus {
        
        /// <remarks/>
        open,
        
        /// <remarks/>
        closed,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://innovaphone.com/pbx")]
    public enum PresenceActivity {
        
        /// <remarks/>
        appointment,
        
        /// <remarks/>
        away,
        
        /// <remarks/>
        breakfast,
        
        /// <remarks/>
        busy,
        
        /// <remarks/>
        dinner,
        
        /// <remarks/>
        holiday,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in-transit")]
        intransit,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("looking-for-work")]
        lookingforwork,
        
        /// <remarks/>
        lunch,
        
        /// <remarks/>
        meal,
        
        /// <remarks/>
        meeting,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("on-the-phone")]
        onthephone,
        
        /// <remarks/>
        other,
        
        /// <remarks/>
        performance,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("permanent-absence")]
        permanentabsence,
        
        /// <remarks/>
        playing,
        
        /// <remarks/>
        presentation,
        
        /// <remarks/>
        shopping,
        
        /// <remarks/>
        sleeping,
        
        /// <remarks/>
        spectator,
        
        /// <remarks/>
        steering,
        
        /// <remarks/>
        travel,
        
        /// <remarks/>
        tv,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        vacation,
        
        /// <remarks/>
        working,
        
        /// <remarks/>
        worship,
        
        /// <remarks/>
        dnd,
    }
}
