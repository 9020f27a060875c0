/*
 * Lets one thread wait for the outcome of a sync package that another thread reports.
 * PostSyncComplete stores the result and disposition under a lock on the instance and then signals
 * an auto-reset event. WaitForSyncComplete returns at once once a non-pending result exists;
 * otherwise it blocks up to the wait time and then rereads the result.
 */
using System;
using System.Threading;

namespace InternalInterface
{
	public class SyncWait: ISyncWait
	{
		public SyncWait(Guid packageId)
		{
			_syncPackageId = packageId;
			_syncResult = SyncResult.SyncPending;
			_syncWaiter = new AutoResetEvent(false);
            _packageDisposition = PackageDisposition.Unset;
			_discard = false;
		}
		
		public SyncResult WaitForSyncComplete(int waitTime)
		{
			lock(this)
			{
				if (_syncResult != SyncResult.SyncPending)
				{
					return _syncResult;
				}
			}
				
			// On timeout the reread still returns SyncPending. The auto-reset event releases a
			// single waiter, and later callers take the early return instead.
			_syncWaiter.WaitOne(waitTime,false);
			
			lock(this)
			{
				return _syncResult;
			}	
		}

		public bool isDiscarded()
		{
			bool ret = false;
			
			lock(this)
			{
				ret = _discard;
			}	
			
			return ret;
		}

        public void PostSyncComplete(SyncResult result, PackageDisposition disposition)
        {
            lock (this)
            {
                _syncResult = result;
                _packageDisposition = disposition;
            }

            // Signals after the lock is released, once the state is written, so a woken waiter
            // reads the new result.
            _syncWaiter.Set();
        }

		/// <summary>
		/// Only raises the flag that isDiscarded reports; it does not wake waiters.
		/// </summary>
		public void Discard()
		{
			lock(this)
			{
				_discard = true;
			}
		}
		
		public SyncResult SyncDisposition
		{
			get 
			{
				lock(this)
				{
					return _syncResult;
				}
			}
		}
		
		public PackageDisposition PackageDisposition
		{
			get 
			{
                return _packageDisposition;
			}
		}

		public Guid SyncPackageId
		{
			get 
			{
				return _syncPackageId;
			}
		}

		protected AutoResetEvent _syncWaiter;
		protected SyncResult _syncResult;
		protected Guid _syncPackageId;
		protected bool _discard;
		protected PackageDisposition _packageDisposition;
	}
}
