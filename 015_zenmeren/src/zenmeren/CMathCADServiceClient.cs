/*
 * Duplex client that wraps the callback handler in an InstanceContext, so that server
 * notifications reach that handler.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace zenmeren
{
    class CMathCADServiceClient : MathcadAppServiceClient
    {
        public CMathCADServiceClient(
                Binding refBinding, 
                EndpointAddress refRemoteAddress,
                MathcadAppServiceCallbackHandler refCallbackHandler) : base(new InstanceContext(refCallbackHandler), refBinding, refRemoteAddress)
        {                        
        }
    }
}
