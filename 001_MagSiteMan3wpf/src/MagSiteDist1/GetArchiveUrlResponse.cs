namespace MagSiteMan3wpf.MagSiteDist1 {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetArchiveUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetArchiveUrlResponse", Namespace="http://www.maker.example/xmlns/MagSiteDist1/", Order=0)]
        public MagSiteMan3wpf.MagSiteDist1.GetArchiveUrlResponseBody Body;
        
        public GetArchiveUrlResponse() {
        }
        
        public GetArchiveUrlResponse(MagSiteMan3wpf.MagSiteDist1.GetArchiveUrlResponseBody Body) {
            this.Body = Body;
        }
    }
}
