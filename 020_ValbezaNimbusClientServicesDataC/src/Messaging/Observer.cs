/*
 * Observer pattern pair: an observable pushes itself to an untyped observer, which receives typed
 * envelopes through OnMessage.
 */
using System;

namespace Valbeza.Nimbus.ClientServices.DataContract.Messaging
{
    public interface IObservable
    {
        void Notify(object observer);
    }

    public interface IObserver<H, M>
    {
        void OnMessage(EnvelopedMessage<H, M> envelopedMessage);
    }
}
