using System;
using System.Threading;

namespace Alvovio.VELMERIX.Reusables
{
	/// <summary>
	/// Uses ReaderWriterLockSlim as a lock mechanism for a synchronized scope operations.
	/// </summary>
	public sealed class ReaderWriterLockOperation : IDisposable
	{
		#region balanced operations class

		/// <summary>
		/// A simple class which provides access to the operation accessors.
		/// </summary>
		public class BalancedOperations : ScopeEntryExitOperations
		{
			/// <summary>
			/// ReaderWriterLockSlim has thread affinity, so the exit delegate must run on the same
			/// thread that ran the entry delegate.
			/// </summary>
			public BalancedOperations( EntryOperationDelegate entryDelegate, ExitOperationDelegate exitDelegate )
				: base( entryDelegate, exitDelegate ) {}
		}

		#endregion

		#region data members

		private ReaderWriterLockSlim _readerWriterLockSlim;
		private bool _disposed;

		#endregion

		#region constructors

		/// <summary>
		/// Creates a new instance of ReaderWriterLock with the specified recursion policy.
		/// </summary>
		/// <param name="recursionPolicy">Recursion policy for the lock.</param>
		public ReaderWriterLockOperation( LockRecursionPolicy recursionPolicy )
			: this( new ReaderWriterLockSlim( recursionPolicy ) ) {}

		/// <summary>
		/// Creates a new instance of ReaderWriterLock with the default recursion policy.
		/// </summary>
		public ReaderWriterLockOperation()
			: this( new ReaderWriterLockSlim() ) {}

		/// <summary>
		/// Creates a new instance of ReaderWriterLock using the specified ReaderWriterLockSlim.
		/// </summary>
		/// <param name="readerWriterLockSlim">ReaderWriterLockSlim locking object to use.</param>
		private ReaderWriterLockOperation( ReaderWriterLockSlim readerWriterLockSlim )
		{
			// Both public constructors create the lock here, so this instance owns it and disposes
			// it.
			_readerWriterLockSlim = readerWriterLockSlim;
		}

		#endregion

		#region accessors

		/// <summary>
		/// Entry and exit operations for a reader lock.
		/// </summary>
		public BalancedOperations AcquireReadLock()
		{
			return AcquireReadLock( _readerWriterLockSlim );
		}

		/// <summary>
		/// Entry and exit operations for an upgradeable reader lock.
		/// </summary>
		public BalancedOperations AcquireUpgradeableReadLock()
		{
			return AcquireUpgradeableReadLock( _readerWriterLockSlim );
		}

		/// <summary>
		/// Entry and exit operations for a writer lock.
		/// </summary>
		public BalancedOperations AcquireWriteLock()
		{
			return AcquireWriteLock( _readerWriterLockSlim );
		}

		/// <summary>
		/// Returns the instance of ReaderWriterLockSlim used by this class.
		/// </summary>
		public ReaderWriterLockSlim ReaderWriterLockSlim
		{
			get { return _readerWriterLockSlim; }
		}

		#endregion

		#region helpers

		/// <summary>
		/// Entry and exit operations for a reader lock.
		/// </summary>
		/// <param name="readerWriterLockSlim">
		/// ReaderWriterLockSlim locking object on which the operations will be based.
		/// </param>
		public static BalancedOperations AcquireReadLock( ReaderWriterLockSlim readerWriterLockSlim )
		{
			// The delegates are bound to the given lock when they are created. Locks passed to the
			// static helpers stay owned by the caller and are never disposed here.
			return new BalancedOperations( readerWriterLockSlim.EnterReadLock, readerWriterLockSlim.ExitReadLock );
		}

		/// <summary>
		/// Entry and exit operations for an upgradeable reader lock.
		/// </summary>
		/// <param name="readerWriterLockSlim">
		/// ReaderWriterLockSlim locking object on which the operations will be based.
		/// </param>
		public static BalancedOperations AcquireUpgradeableReadLock( ReaderWriterLockSlim readerWriterLockSlim )
		{
			return new BalancedOperations( readerWriterLockSlim.EnterUpgradeableReadLock, readerWriterLockSlim.ExitUpgradeableReadLock );
		}

		/// <summary>
		/// Entry and exit operations for a writer lock.
		/// </summary>
		/// <param name="readerWriterLockSlim">
		/// ReaderWriterLockSlim locking object on which the operations will be based.
		/// </param>
		public static BalancedOperations AcquireWriteLock( ReaderWriterLockSlim readerWriterLockSlim )
		{
			return new BalancedOperations( readerWriterLockSlim.EnterWriteLock, readerWriterLockSlim.ExitWriteLock );
		}

		#endregion

		#region IDisposable

		/// <summary>
		/// Perform actions specific to disposing of managed or unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			// Cleanup is already done, so the finalizer does not need to run.
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Performs actions specific to disposing of managed or unmanaged resources.
		/// </summary>
		/// <param name="disposeManagedResources">
		/// True if managed resources are to be disposed.  To avoid side effects 
		/// resources should not be disposed during finalization.
		/// </param>
		private void Dispose( bool disposeManagedResources )
		{
			// A repeated Dispose call is a no-op.
			if ( _disposed )
				return;

			if ( disposeManagedResources )
			{
				// Disposes the owned lock through an empty using block; if the field is already
				// null, the using skips the call.
				using( _readerWriterLockSlim ) {}

				// After disposal, the instance accessors throw NullReferenceException when they
				// bind delegates to the null field, and the ReaderWriterLockSlim property returns
				// null.
				_readerWriterLockSlim = null;
			}

			_disposed = true;
		}

		~ReaderWriterLockOperation()
		{
			// Passes false so the lock, another managed object, is not touched during
			// finalization.
			Dispose( false );
		}

		#endregion
	}
}
