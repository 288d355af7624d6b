/*
 * Tests the EnterLock, ReadLock, UpgradeableReadLock and WriteLock helpers. Each timeout case
 * starts a holder thread on the lock and lowers the process-wide DeadlockTimeout. It expects the
 * waiting call to throw ThreadDeadlockException and to name the holder in the application log. It
 * then releases the holder and checks that it finishes.
 */
using System;
using System.Threading;
using Core.ApplicationReporting;
using Xunit;

namespace Tests.System {
	public class LockTests {
		/// <summary>
		/// Starts a thread with the given name that takes a lock through withLock and holds it until
		/// release is set.
		/// </summary>
		private static Thread StartHolder(string name, Action<Action> withLock, ManualResetEventSlim release) {
			var taken = new ManualResetEventSlim();
			var holder = new Thread(() => withLock(() => { taken.Set(); release.Wait(); })) { Name = name };
			holder.Start();
			// Returns only once the holder owns the lock, so the wait that follows is sure to
			// block.
			taken.Wait();
			return holder;
		}

		/// <summary>
		/// A lock wait past a short DeadlockTimeout throws, logs the holder, and leaves it running.
		/// </summary>
		private static void AssertTimesOutAndHolderGoesOn(string holderName, Action<Action> withLock, Action wait) {
			var release = new ManualResetEventSlim();
			var holder = StartHolder(holderName, withLock, release);
			var timeout = ThreadDeadlockException.DeadlockTimeout;
			ThreadDeadlockException.DeadlockTimeout = 100;
			try {
				Assert.Throws<ThreadDeadlockException>(wait);
			}
			finally {
				// Both run in finally, so a failed assertion leaves neither a short timeout nor a
				// blocked holder behind.
				ThreadDeadlockException.DeadlockTimeout = timeout;
				release.Set();
			}
			Assert.Contains($"waiting on thread, {holderName}, to release a lock.", ApplicationLog.ViewCurrentLog());
			Assert.True(holder.Join(TimeSpan.FromSeconds(5)));
		}

		[Fact]
		public void MonitorWaitTimesOut() {
			var locker = new object();
			AssertTimesOutAndHolderGoesOn("monitor holder", body => locker.EnterLock(body), () => locker.EnterLock(() => { }));
			// A nested EnterLock on the same object doesn't time out, and the inner value comes
			// back out.
			Assert.Equal(5, locker.EnterLock(() => locker.EnterLock(() => 5)));
			// EnterLock refuses a ReaderWriterLockSlim.
			Assert.Throws<InvalidOperationException>(() => new ReaderWriterLockSlim().EnterLock(() => { }));
		}

		[Fact]
		public void ReaderWriterLocksAreTakenAndReleased() {
			var locker = new ReaderWriterLockSlim();
			Assert.True(locker.ReadLock(() => locker.IsReadLockHeld));
			// A write lock can be taken inside an upgradeable read lock.
			Assert.True(locker.UpgradeableReadLock(() => locker.WriteLock(() => locker.IsWriteLockHeld)));
			locker.ReadLock();
			locker.ReadLockExit();
			locker.UpgradeableReadLock();
			locker.UpgradeableReadLockExit();
			locker.WriteLock();
			Assert.True(locker.IsWriteLockHeld);
			locker.WriteLockExit();
			Assert.False(locker.IsReadLockHeld || locker.IsUpgradeableReadLockHeld || locker.IsWriteLockHeld);
			// Exiting a write lock that isn't held throws.
			Assert.Throws<InvalidOperationException>(() => locker.WriteLockExit());
			Assert.Throws<ArgumentNullException>(() => locker.ReadLock((Func<int>) null));

			// A reader waiting behind the writer times out.
			AssertTimesOutAndHolderGoesOn("writer", body => locker.WriteLock(body), () => locker.ReadLock(() => { }));
		}
	}
}
