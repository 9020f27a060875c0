using System;
using System.Collections.Generic;

namespace Valbeza.Nimbus.Core.Collections
{
    /// <summary>
    /// Takes a collection of objects and will 'block' them
    /// and when each is 'unblocked' it is removed from the collection
    /// </summary>
    public class DisposingCollection : IDisposable
    {
        /// <summary>
        /// a internal stack of items
        /// </summary>
        private readonly Stack<IDisposable> _stack = new Stack<IDisposable>();

        /// <summary>
        /// adds a disposable object to the internal collection
        /// </summary>
        /// <param name="disposableObject">a disposable object</param>
        public void Add( IDisposable disposableObject )
        {
            if( disposableObject != null )
            {
                _stack.Push( disposableObject );
            }
        }

        /// <summary>
        /// adds and item to the collection and returns it.  useful if you don't have the item
        /// declared as an IDisposable, but rather as a concrete type
        /// </summary>
        /// <typeparam name="T">type of item</typeparam>
        /// <param name="disposableObject">disposable object</param>
        /// <returns>the disposable object that was passed to this method</returns>
        public T PassThru<T>( T disposableObject ) where T : class, IDisposable
        {
            if( disposableObject != null )
            {
                _stack.Push( disposableObject );
            }
            return disposableObject;
        }

        #region IDisposable Members

        /// <summary>
        /// takes the elements inside the collection from the most recently added to the first and 
        /// 'unblocks' their service till the collection is empty
        /// </summary>
        public void Dispose()
        {
            while( _stack.Count > 0 )
            {
                IDisposable disposable = _stack.Pop();
                try
                {
                    disposable.Dispose();
                }
                catch( Exception ex )
                {
                    Log.MainLog.Exception( ex );
                }
            }
        }

        /// <summary>
        /// returns the count of disposable objects in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return _stack.Count;
            }
        }
        #endregion
    }
}
