namespace MagSiteMan3wpf.MagSiteDist1 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.sellavio.co.jp/xmlns/MagSiteDist1/", ConfigurationName="MagSiteDist1.MagSiteDistSoap")]
    public interface MagSiteDistSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.sellavio.co.jp/xmlns/MagSiteDist1/GetVersionList", ReplyAction="*")]
        MagSiteMan3wpf.MagSiteDist1.GetVersionListResponse GetVersionList(MagSiteMan3wpf.MagSiteDist1.GetVersionListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.sellavio.co.jp/xmlns/MagSiteDist1/GetNewestVersion", ReplyAction="*")]
        MagSiteMan3wpf.MagSiteDist1.GetNewestVersionResponse GetNewestVersion(MagSiteMan3wpf.MagSiteDist1.GetNewestVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.sellavio.co.jp/xmlns/MagSiteDist1/GetArchiveUrl", ReplyAction="*")]
        MagSiteMan3wpf.MagSiteDist1.GetArchiveUrlResponse GetArchiveUrl(MagSiteMan3wpf.MagSiteDist1.GetArchiveUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.sellavio.co.jp/xmlns/MagSiteDist1/GetReadmeUrl", ReplyAction="*")]
        MagSiteMan3wpf.MagSiteDist1.GetReadmeUrlResponse GetReadmeUrl(MagSiteMan3wpf.MagSiteDist1.GetReadmeUrlRequest request);
    }

}
