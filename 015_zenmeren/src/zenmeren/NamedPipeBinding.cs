/*
 * Named-pipe binding with transport security, long timeouts and size limits raised to their
 * maximum.
 */
using System;

namespace zenmeren
{
    class NamedPipeBinding : System.ServiceModel.NetNamedPipeBinding
    {
        public NamedPipeBinding()
            : base(System.ServiceModel.NetNamedPipeSecurityMode.Transport)
        {
            //
            // CloseTimeout
            //
            TimeSpan ts = System.TimeSpan.FromMinutes((double)300);
            // Each timeout is 300 minutes, that is five hours.
            this.CloseTimeout = ts;

            //
            // ReceiveTimeout 
            //
            ts = System.TimeSpan.FromMinutes((double)300);
            // The receive timeout caps how long the channel can sit idle before it is closed.
            this.ReceiveTimeout = ts;

            //
            // OpenTimeout 
            //
            ts = System.TimeSpan.FromMinutes((double)300);
            this.OpenTimeout = ts;

            //
            // SendTimeout 
            //
            ts = System.TimeSpan.FromMinutes((double)300);
            // After the send timeout, a call that has not completed fails.
            this.SendTimeout = ts;

            //
            // TransferMode 
            //
            this.TransferMode = System.ServiceModel.TransferMode.Buffered;

            //
            // HostNameComparisonMode 
            //
            this.HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard;

            //
            // MaxBufferPoolSize 
            //
            this.MaxBufferPoolSize = 2147483647;

            //
            // MaxBufferSize 
            //
            this.MaxBufferSize = (int)2147483647;

            //
            // MaxConnections 
            //
            this.MaxConnections = 16;

            //
            // MaxReceivedMessageSize 
            //
            this.MaxReceivedMessageSize = 2147483647;

            //
            // TransactionFlow 
            //
            this.TransactionFlow = false;

            //
            // TransactionProtocol 
            //
            this.TransactionProtocol = System.ServiceModel.TransactionProtocol.OleTransactions;
        }
    }
}
