/*
 * Checks ReaderWriterLockOperation's scoped lock helpers. The instance form acquires its own lock
 * for read, upgradeable read and write, each held only inside its using block. The static forms
 * act on a lock the caller passes in, and their returned scope releases it once even if disposed
 * twice.
 */
using System.Threading;
using Alvovio.VELMERIX.Reusables;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    public class ReusablesTests
    {
        [Fact]
        public void EachAcquireHoldsItsLockInsideTheScopeOnly()
        {
            using (ReaderWriterLockOperation op = new ReaderWriterLockOperation())
            {
                using (op.AcquireReadLock())
                {
                    Assert.True(op.ReaderWriterLockSlim.IsReadLockHeld);
                }
                using (op.AcquireUpgradeableReadLock())
                {
                    Assert.True(op.ReaderWriterLockSlim.IsUpgradeableReadLockHeld);
                }
                using (op.AcquireWriteLock())
                {
                    Assert.True(op.ReaderWriterLockSlim.IsWriteLockHeld);
                }
                Assert.False(op.ReaderWriterLockSlim.IsReadLockHeld || op.ReaderWriterLockSlim.IsUpgradeableReadLockHeld || op.ReaderWriterLockSlim.IsWriteLockHeld);
            }
        }

        [Fact]
        public void TheStaticFormsUseTheCallersLockAndReleaseItOnce()
        {
            ReaderWriterLockSlim callersLock = new ReaderWriterLockSlim();
            ScopeEntryExitOperations scope = ReaderWriterLockOperation.AcquireWriteLock(callersLock);
            Assert.True(callersLock.IsWriteLockHeld);

            scope.Dispose();
            // The second Dispose must do nothing. Calling ExitWriteLock again on a lock no longer
            // held would throw SynchronizationLockException.
            scope.Dispose();

            Assert.False(callersLock.IsWriteLockHeld);
            // A default ReaderWriterLockSlim throws LockRecursionException when a read lock is
            // requested by a thread holding the write lock, so this also shows the write lock was
            // really released.
            using (ReaderWriterLockOperation.AcquireReadLock(callersLock))
            {
                Assert.True(callersLock.IsReadLockHeld);
            }
        }
    }
}
