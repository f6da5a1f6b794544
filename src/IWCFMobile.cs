[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]

[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IWCFMobile")]
public interface IWCFMobile {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadSession", ReplyAction="http://tempuri.org/IWCFMobile/UploadSessionResponse")]
    bool UploadSession(System.Guid sessionGUID, string clientName, string siteName, byte sessionType, System.DateTime sessionDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadSession", ReplyAction="http://tempuri.org/IWCFMobile/UploadSessionResponse")]
    System.Threading.Tasks.Task<bool> UploadSessionAsync(System.Guid sessionGUID, string clientName, string siteName, byte sessionType, System.DateTime sessionDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadReadingPiezo", ReplyAction="http://tempuri.org/IWCFMobile/UploadReadingPiezoResponse")]
    bool UploadReadingPiezo(System.Guid sessionGUID, System.Guid readingGUID, string piezoNumber, string remarks, System.DateTime readingDate, int totalLength, int depthToWater, int heightAboveSlime, decimal latitude, decimal longitude);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadReadingPiezo", ReplyAction="http://tempuri.org/IWCFMobile/UploadReadingPiezoResponse")]
    System.Threading.Tasks.Task<bool> UploadReadingPiezoAsync(System.Guid sessionGUID, System.Guid readingGUID, string piezoNumber, string remarks, System.DateTime readingDate, int totalLength, int depthToWater, int heightAboveSlime, decimal latitude, decimal longitude);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadReadingDrain", ReplyAction="http://tempuri.org/IWCFMobile/UploadReadingDrainResponse")]
    bool UploadReadingDrain(System.Guid sessionGUID, System.Guid readingGUID, string drainNumber, System.DateTime readingDate, decimal duration, string remarks, decimal latitude, decimal longitude);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadReadingDrain", ReplyAction="http://tempuri.org/IWCFMobile/UploadReadingDrainResponse")]
    System.Threading.Tasks.Task<bool> UploadReadingDrainAsync(System.Guid sessionGUID, System.Guid readingGUID, string drainNumber, System.DateTime readingDate, decimal duration, string remarks, decimal latitude, decimal longitude);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadReadingFreeboard", ReplyAction="http://tempuri.org/IWCFMobile/UploadReadingFreeboardResponse")]
    bool UploadReadingFreeboard(System.Guid sessionGUID, System.Guid readingGUID, string freeboardNumber, System.DateTime readingDate, decimal elevationDaywall, decimal elevationBasin, decimal elevationPenstock, string remarks, decimal latitude, decimal longitude);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFMobile/UploadReadingFreeboard", ReplyAction="http://tempuri.org/IWCFMobile/UploadReadingFreeboardResponse")]
    System.Threading.Tasks.Task<bool> UploadReadingFreeboardAsync(System.Guid sessionGUID, System.Guid readingGUID, string freeboardNumber, System.DateTime readingDate, decimal elevationDaywall, decimal elevationBasin, decimal elevationPenstock, string remarks, decimal latitude, decimal longitude);
}
