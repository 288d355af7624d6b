/*
 * Tests two threading and reflection helpers. CheckInvoke is expected to send a handler whose
 * target is a DispatcherObject to that object's dispatcher thread, and to run other handlers on
 * the calling thread. GetAllAttributeOfType and GetFirstAttributeOfType should reach attributes
 * declared on implemented interfaces only when inheritance is asked for.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Xunit;

namespace Tests.System {
	public class CheckInvokeTests {
		private class Owner : DispatcherObject {
			/// <summary>
			/// Each handler completes its source with the id of the thread it ran on, so the test
			/// can wait for the handler and compare threads.
			/// </summary>
			public readonly TaskCompletionSource<int> PropertyChangedOn = new TaskCompletionSource<int>();
			public readonly TaskCompletionSource<int> CollectionChangedOn = new TaskCompletionSource<int>();

			public void OnPropertyChanged(object sender, PropertyChangedEventArgs e) => PropertyChangedOn.SetResult(Thread.CurrentThread.ManagedThreadId);

			public void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => CollectionChangedOn.SetResult(Thread.CurrentThread.ManagedThreadId);
		}

		[Fact]
		public void HandlersOwnedByAnotherDispatcherRunOnItsThread() {
			Owner owner = null;
			var created = new ManualResetEventSlim();
			// The thread creates its dispatcher and builds the owner so the owner is bound to it.
			// It then runs the dispatcher loop until shutdown.
			var dispatcherThread = new Thread(() => {
				// Mono's DispatcherObject finds the dispatcher of its thread, but doesn't create it.
				_ = Dispatcher.CurrentDispatcher;
				owner = new Owner();
				created.Set();
				Dispatcher.Run();
			});
			dispatcherThread.Start();
			created.Wait();
			try {
				var inlineThread = 0;
				PropertyChangedEventHandler propertyChanged = owner.OnPropertyChanged;
				propertyChanged += (sender, e) => inlineThread = Thread.CurrentThread.ManagedThreadId;
				propertyChanged.CheckInvoke(this, "Name");
				// The lambda's target is no DispatcherObject, so it ran on this thread and had
				// finished before CheckInvoke returned.
				Assert.Equal(Thread.CurrentThread.ManagedThreadId, inlineThread);
				Assert.True(owner.PropertyChangedOn.Task.Wait(TimeSpan.FromSeconds(5)));
				Assert.Equal(dispatcherThread.ManagedThreadId, owner.PropertyChangedOn.Task.Result);

				NotifyCollectionChangedEventHandler collectionChanged = owner.OnCollectionChanged;
				collectionChanged.CheckInvoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
				Assert.True(owner.CollectionChangedOn.Task.Wait(TimeSpan.FromSeconds(5)));
				Assert.Equal(dispatcherThread.ManagedThreadId, owner.CollectionChangedOn.Task.Result);
			}
			finally {
				// Queues the shutdown on the dispatcher so that Dispatcher.Run returns and the
				// thread can be joined.
				owner.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(owner.Dispatcher.InvokeShutdown));
				dispatcherThread.Join();
			}
		}
	}

	public class MemberInfoExtensionsTests {
		[Description("interface")]
		private interface IDescribed {
			[Description("interface property")]
			string Name { get; }
		}

		[Description("class")]
		private class Described : IDescribed {
			public string Name => "";
		}

		[Fact]
		public void InterfaceAttributesAreFoundWhenInherited() {
			// With inheritance, the class's attribute comes before the interface's; without it,
			// only the class's attribute is found.
			Assert.Equal(new[] { "class", "interface" }, typeof(Described).GetAllAttributeOfType<DescriptionAttribute>(true).Select(a => a.Description));
			Assert.Equal("class", Assert.Single(typeof(Described).GetAllAttributeOfType<DescriptionAttribute>()).Description);
			var name = typeof(Described).GetProperty("Name");
			Assert.Equal("interface property", name.GetFirstAttributeOfType<DescriptionAttribute>(true).Description);
			// The property's own declaration has no attribute, so without inheritance nothing is
			// found.
			Assert.Null(name.GetFirstAttributeOfType<DescriptionAttribute>());
		}
	}
}
