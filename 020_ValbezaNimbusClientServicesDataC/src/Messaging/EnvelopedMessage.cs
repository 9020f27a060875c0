/*
 * Generic WCF envelope that pairs a header of type H with a message of type M. Through the untyped
 * IObservable.Notify, it checks that the observer implements IObserver<H, M> and then hands itself
 * to OnMessage. EmptyHeader can serve as H when no header data is needed.
 */
using System;
using System.Runtime.Serialization;
using Valbeza.Nimbus.Core;
using System.Diagnostics;

namespace Valbeza.Nimbus.ClientServices.DataContract.Messaging
{
    [DataContract()]
    public sealed class EnvelopedMessage<H, M> : IObservable
    {

        public EnvelopedMessage()
        {

        }

        public EnvelopedMessage(H header, M message)
        {
            this.Header = header;
            this.Message = message;
        }

        [DataMember()]
        public H Header { get; set; }

        [DataMember()]
        public M Message { get; set; }

        #region IObservable Members

        /// <summary>
        /// Explicit implementation. A null observer throws ArgumentNullException. An observer of
        /// any other type throws ArgumentException naming both types, and this includes an
        /// IObserver with a different H or M.
        /// </summary>
        void IObservable.Notify(object observer)
        {
            if (observer == null)
            {
                throw new ArgumentNullException("observer");
            }

            if (!(observer is IObserver<H, M>))
            {
                throw new ArgumentException(CoreExceptions.ObjectDoesNotImplemetInterface(
                        observer.GetType().FullName,
                        typeof(IObserver<H, M>).FullName).Message, "observer");
            }

            this.Notify(observer as IObserver<H, M>);
        }

        /// <summary>
        /// Traces the local time in sortable "s" format and the header type name before the call.
        /// </summary>
        private void Notify(IObserver<H, M> observer) 
        {
            Trace.WriteLine(DateTime.Now.ToString("s") + ". Invoking observer.OnMessage for type with header: " + typeof(H).Name);
            observer.OnMessage(this);
        }

        #endregion
    }

    [DataContract()]
    public sealed class EmptyHeader
    {
        public static EmptyHeader Value = new EmptyHeader();

        public EmptyHeader()
        {
        }
    }

    [DataContract]
    internal sealed class RequestResponseHeader
    {
        [DataMember]
        public Guid ReponseEventType { get; set; }
    }
}
