namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/", ItemName="string")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetVersionList", Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetVersionListRequestBody Body;
        
        public GetVersionListRequest() {
        }
        
        public GetVersionListRequest(MagSiteMan3wpf.MagSiteDist1.GetVersionListRequestBody Body) {
            this.Body = Body;
        }
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetVersionListRequestBody {
        
        public GetVersionListRequestBody() {
        }
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetVersionListResponse", Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetVersionListResponseBody Body;
        
        public GetVersionListResponse() {
        }
        
        public GetVersionListResponse(MagSiteMan3wpf.MagSiteDist1.GetVersionListResponseBody Body) {
            this.Body = Body;
        }
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/")]
    public partial class GetVersionListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.ArrayOfString GetVersionListResult;
        
        public GetVersionListResponseBody() {
        }
        
        public GetVersionListResponseBody(MagSiteMan3wpf.MagSiteDist1.ArrayOfString GetVersionListResult) {
            this.GetVersionListResult = GetVersionListResult;
        }
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNewestVersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNewestVersion", Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetNewestVersionRequestBody Body;
        
        public GetNewestVersionRequest() {
        }
        
        public GetNewestVersionRequest(MagSiteMan3wpf.MagSiteDist1.GetNewestVersionRequestBody Body) {
            this.Body = Body;
        }
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetNewestVersionRequestBody {
        
        public GetNewestVersionRequestBody() {
        }
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNewestVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNewestVersionResponse", Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetNewestVersionResponseBody Body;
        
        public GetNewestVersionResponse() {
        }
        
        public GetNewestVersionResponse(MagSiteMan3wpf.MagSiteDist1.GetNewestVersionResponseBody Body) {
            this.Body = Body;
        }
    }
}


namespace MagSiteMan3wpf.MagSiteDist1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/")]
    public partial class GetNewestVersionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetNewestVersionResult;
    }
}
