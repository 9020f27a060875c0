/*
 * Owns the lifetime of the HTTP host for ServiceDispatcherImpl, at a base address computed once
 * per process. Start creates and opens the host only when none exists, so repeated calls do
 * nothing. Stop first signals the service stop to the event manager, then closes and clears the
 * host so that a later Start can open a fresh one.
 */
using System;
using System.ServiceModel;
using ProductPointService.Event;
using CommonUtil;
using WCFCoreUtil.Hosting;

namespace ProductPointService
{
    /// <summary>
    /// Starts/Stops the Service instance.
    /// </summary>
    internal class ServiceDispatcher
    {
        #region static
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(ServiceDispatcher));
        private static readonly Uri _baseAddress = new Uri(OBVITECUrlBuilder.GetBaseHttpServiceUrl());
        #endregion

        private WebServiceHost<ServiceDispatcherImpl> _svcHost = null;

        public void Start()
        {
            //STARTING WEB-SERVICE HOSTING ENVIRONMENT
            if (_svcHost == null)
            {
                _svcHost = new WebServiceHost<ServiceDispatcherImpl>(_baseAddress);
                try
                {
                    _svcHost.Open();
                    _log.Info("HTTP Listener Service is running");
                }
                catch (Exception exc)
                {
                    // Abort tears the host down without the graceful close handshake. The
                    // exception is then rethrown, so the caller learns that startup failed.
                    _svcHost.Abort();
                    _log.Error("Unable to Start Service", exc);
                    throw;
                }
            }

        }

        public int Stop()
        {
            //SHUT DOWN THE SERVICE
            EventManagerFactory.EventManager.SimulateServiceStop();

            if (_svcHost != null)
            {
                _svcHost.Close();
                _svcHost = null;
            }
            return 0;
        }

    }
}
