using System;

namespace WCFCoreUtil.Hosting
{
    /// <summary>
    /// Hosts the REST service T at the base address, with the web binding added on Open.
    /// </summary>
    public class WebServiceHost<T> : System.ServiceModel.Web.WebServiceHost
    {
        public WebServiceHost(params Uri[] baseAddresses)
            : base(typeof(T), baseAddresses)
        {
        }
    }
}
