/*
 * Receives the service's model-modified callbacks and passes each one on to subscribers of
 * OnModelsModified, forwarding the items and the reason unchanged.
 */
using System.ServiceModel;

using MathCadOBVITECClientLib;

namespace zenmeren
{
    public delegate void ModelsModifiedHandler(MCItemInfo[] mcItems, MCNotificationReason reason);

    public class MathcadAppServiceCallbackHandler : IMathcadAppServiceCallback
    {
        //
        // OnModelsModified 
        //
        public event ModelsModifiedHandler OnModelsModified;

        protected void raise_OnModelsModified(MCItemInfo[] mcItems, MCNotificationReason reason)
        {
            // Copying to a local means an unsubscribe between the null check and the call cannot
            // cause a null invocation.
            ModelsModifiedHandler handler = OnModelsModified;
            if (handler != null)
                handler(mcItems, reason);
        }

        /// <summary>
        /// Virtual so a subclass can handle the notification itself instead of raising the event.
        /// </summary>
        public virtual void ModelsModifiedOnServer(MCItemInfo[] mcItems, MCNotificationReason reason)
        {                        
            raise_OnModelsModified(mcItems, reason);
        }
    }
}
