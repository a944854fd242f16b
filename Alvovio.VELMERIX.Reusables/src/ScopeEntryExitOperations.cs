using System;

namespace Alvovio.VELMERIX.Reusables
{
	/// <summary>
	/// Operation run when a scope is entered.
	/// </summary>
	public delegate void EntryOperationDelegate();

	/// <summary>
	/// Operation run when a scope is left.
	/// </summary>
	public delegate void ExitOperationDelegate();

	/// <summary>
	/// Runs the entry operation when created and the exit operation once when disposed, so that a
	/// using block balances the two.
	/// </summary>
	public class ScopeEntryExitOperations : IDisposable
	{
		private ExitOperationDelegate _exitDelegate;

		/// <summary>
		/// Runs the entry operation and keeps the exit operation for Dispose.
		/// </summary>
		public ScopeEntryExitOperations( EntryOperationDelegate entryDelegate, ExitOperationDelegate exitDelegate )
		{
			entryDelegate();
			_exitDelegate = exitDelegate;
		}

		/// <summary>
		/// Runs the exit operation; a repeated call does nothing.
		/// </summary>
		public void Dispose()
		{
			ExitOperationDelegate exitDelegate = _exitDelegate;
			_exitDelegate = null;
			if ( exitDelegate != null )
				exitDelegate();
		}
	}
}
