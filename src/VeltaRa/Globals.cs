using System;
using System.ServiceModel;
 
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class WCFMobileClient : System.ServiceModel.ClientBase<IWCFMobile>, IWCFMobile
{
    
    public WCFMobileClient()
    {
    }
    
    public WCFMobileClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress)
    {
    }
    
    public bool UploadSession(System.Guid sessionGUID, string clientName, string siteName, byte sessionType, System.DateTime sessionDate)
    {
        return base.Channel.UploadSession(sessionGUID, clientName, siteName, sessionType, sessionDate);
    }
    
    public bool UploadReadingPiezo(System.Guid sessionGUID, System.Guid readingGUID, string piezoNumber, string remarks, System.DateTime readingDate, int totalLength, int depthToWater, int heightAboveSlime, decimal latitude, decimal longitude)
    {
        return base.Channel.UploadReadingPiezo(sessionGUID, readingGUID, piezoNumber, remarks, readingDate, totalLength, depthToWater, heightAboveSlime, latitude, longitude);
    }
    
    public bool UploadReadingDrain(System.Guid sessionGUID, System.Guid readingGUID, string drainNumber, System.DateTime readingDate, decimal duration, string remarks, decimal latitude, decimal longitude)
    {
        return base.Channel.UploadReadingDrain(sessionGUID, readingGUID, drainNumber, readingDate, duration, remarks, latitude, longitude);
    }
    
    public bool UploadReadingFreeboard(System.Guid sessionGUID, System.Guid readingGUID, string freeboardNumber, System.DateTime readingDate, decimal elevationDaywall, decimal elevationBasin, decimal elevationPenstock, string remarks, decimal latitude, decimal longitude)
    {
        return base.Channel.UploadReadingFreeboard(sessionGUID, readingGUID, freeboardNumber, readingDate, elevationDaywall, elevationBasin, elevationPenstock, remarks, latitude, longitude);
    }
    
    public System.Threading.Tasks.Task<bool> UploadSessionAsync(System.Guid sessionGUID, string clientName, string siteName, byte sessionType, System.DateTime sessionDate)
    {
        return base.Channel.UploadSessionAsync(sessionGUID, clientName, siteName, sessionType, sessionDate);
    }
    
    public System.Threading.Tasks.Task<bool> UploadReadingPiezoAsync(System.Guid sessionGUID, System.Guid readingGUID, string piezoNumber, string remarks, System.DateTime readingDate, int totalLength, int depthToWater, int heightAboveSlime, decimal latitude, decimal longitude)
    {
        return base.Channel.UploadReadingPiezoAsync(sessionGUID, readingGUID, piezoNumber, remarks, readingDate, totalLength, depthToWater, heightAboveSlime, latitude, longitude);
    }
    
    public System.Threading.Tasks.Task<bool> UploadReadingDrainAsync(System.Guid sessionGUID, System.Guid readingGUID, string drainNumber, System.DateTime readingDate, decimal duration, string remarks, decimal latitude, decimal longitude)
    {
        return base.Channel.UploadReadingDrainAsync(sessionGUID, readingGUID, drainNumber, readingDate, duration, remarks, latitude, longitude);
    }
    
    public System.Threading.Tasks.Task<bool> UploadReadingFreeboardAsync(System.Guid sessionGUID, System.Guid readingGUID, string freeboardNumber, System.DateTime readingDate, decimal elevationDaywall, decimal elevationBasin, decimal elevationPenstock, string remarks, decimal latitude, decimal longitude)
    {
        return base.Channel.UploadReadingFreeboardAsync(sessionGUID, readingGUID, freeboardNumber, readingDate, elevationDaywall, elevationBasin, elevationPenstock, remarks, latitude, longitude);
    }
}

namespace VeltaRa
{
    public static class Globals
    {
        #region WCFMobile Settings
        public static EndpointAddress HttpEndpoint = new EndpointAddress("http://www.readings-host.example//service/wcfmobile.svc");
        public static EndpointAddress HttpsEndpoint = new EndpointAddress(Environment.GetEnvironmentVariable("VELTARA_HTTPS_ENDPOINT") ?? "https://www.readings-host.example//service/wcfmobile.svc");

        public static BasicHttpBinding CreateBasicHttpBinding()
        {
            BasicHttpBinding result = new BasicHttpBinding
            {
                Name = "basicHttpBinding",
                MaxBufferSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue,
                SendTimeout = new TimeSpan(0, 0, 30),
                OpenTimeout = new TimeSpan(0, 0, 30),
                ReceiveTimeout = new TimeSpan(0, 0, 30)
            };

            return result;
        }
        public static BasicHttpsBinding CreateBasicHttpsBinding()
        {
            BasicHttpsBinding result = new BasicHttpsBinding
            {
                Name = "basicHttpsBinding",
                MaxBufferSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue,
                SendTimeout = new TimeSpan(0, 0, 30),
                OpenTimeout = new TimeSpan(0, 0, 30),
                ReceiveTimeout = new TimeSpan(0, 0, 30)
            };

            return result;
        }
        #endregion
    }
}
