/*
 * Runs a stack of handlers once the application domain unloads or the process exits, with the most
 * recently added handler running first. The static constructor creates the single instance. That
 * instance's constructor hooks both events to SingletonDomainUnload. AddHandler pushes onto the
 * stack and SingletonDomainUnload walks it, each under the same static lock, so adding and running
 * never overlap across threads.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace Lifecycle
{
	internal class ModuleUninitializer : Stack
	{
		[SecuritySafeCritical]
		internal void AddHandler(System.EventHandler handler)
		{
			// Monitor.Enter sets this only once the lock is actually taken, so the finally block
			// releases the lock only if it was acquired.
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref flag);
				// Preparing the delegate now lets it later run inside the constrained region of
				// SingletonDomainUnload without further preparation at unload time.
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// One delegate serves both events.
			System.EventHandler value = new System.EventHandler(this.SingletonDomainUnload);
			System.AppDomain.CurrentDomain.DomainUnload += value;
			System.AppDomain.CurrentDomain.ProcessExit += value;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref flag);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					// The enumerator of a Stack yields top first, so handlers run in reverse order
					// of AddHandler.
					while (enumerator.MoveNext())
					{
						((System.EventHandler)enumerator.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}

		internal static ModuleUninitializer _ModuleUninitializer;

		private static object @lock = new object();
	}
}
