namespace MagSiteMan3wpf.MagSiteDist1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.maker.example/xmlns/MagSiteDist1/")]
    public class GetArchiveUrlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string version;
        public GetArchiveUrlRequestBody() {
        }
        public GetArchiveUrlRequestBody(string version) {
            this.version = version;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.maker.example/xmlns/MagSiteDist1/")]
    public class GetArchiveUrlResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetArchiveUrlResult;
        public GetArchiveUrlResponseBody() {
        }
        public GetArchiveUrlResponseBody(string GetArchiveUrlResult) {
            this.GetArchiveUrlResult = GetArchiveUrlResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.maker.example/xmlns/MagSiteDist1/")]
    public class GetReadmeUrlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string version;
        public GetReadmeUrlRequestBody() {
        }
        public GetReadmeUrlRequestBody(string version) {
            this.version = version;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetArchiveUrlRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetArchiveUrl", Namespace="http://www.maker.example/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetArchiveUrlRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReadmeUrlRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReadmeUrl", Namespace="http://www.maker.example/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetReadmeUrlRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReadmeUrlResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReadmeUrlResponse", Namespace="http://www.maker.example/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetReadmeUrlResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.maker.example/xmlns/MagSiteDist1/")]
    public class GetReadmeUrlResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetReadmeUrlResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MagSiteDistSoapClient : System.ServiceModel.ClientBase<MagSiteDistSoap>, MagSiteDistSoap {
        
        public MagSiteDistSoapClient() {
        }
        
        public MagSiteDistSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MagSiteDistSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MagSiteDistSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MagSiteDistSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionListResponse MagSiteDistSoap.GetVersionList(GetVersionListRequest request) {
            return base.Channel.GetVersionList(request);
        }
        
        public ArrayOfString GetVersionList() {
            GetVersionListRequest inValue = new GetVersionListRequest();
            inValue.Body = new GetVersionListRequestBody();
            GetVersionListResponse retVal = ((MagSiteDistSoap)(this)).GetVersionList(inValue);
            return retVal.Body.GetVersionListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNewestVersionResponse MagSiteDistSoap.GetNewestVersion(GetNewestVersionRequest request) {
            return base.Channel.GetNewestVersion(request);
        }
        
        public string GetNewestVersion() {
            GetNewestVersionRequest inValue = new GetNewestVersionRequest();
            inValue.Body = new GetNewestVersionRequestBody();
            GetNewestVersionResponse retVal = ((MagSiteDistSoap)(this)).GetNewestVersion(inValue);
            return retVal.Body.GetNewestVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetArchiveUrlResponse MagSiteDistSoap.GetArchiveUrl(GetArchiveUrlRequest request) {
            return base.Channel.GetArchiveUrl(request);
        }
        
        public string GetArchiveUrl(string version) {
            GetArchiveUrlRequest inValue = new GetArchiveUrlRequest();
            inValue.Body = new MagSiteMan3wpf.MagSiteDist1.GetArchiveUrlRequestBody();
            inValue.Body.version = version;
            GetArchiveUrlResponse retVal = ((MagSiteDistSoap)(this)).GetArchiveUrl(inValue);
            return retVal.Body.GetArchiveUrlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReadmeUrlResponse MagSiteDistSoap.GetReadmeUrl(GetReadmeUrlRequest request) {
            return base.Channel.GetReadmeUrl(request);
        }
        
        public string GetReadmeUrl(string version) {
            GetReadmeUrlRequest inValue = new GetReadmeUrlRequest();
            inValue.Body = new MagSiteMan3wpf.MagSiteDist1.GetReadmeUrlRequestBody();
            inValue.Body.version = version;
            GetReadmeUrlResponse retVal = ((MagSiteDistSoap)(this)).GetReadmeUrl(inValue);
            return retVal.Body.GetReadmeUrlResult;
        }
    }
}
