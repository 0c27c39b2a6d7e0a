/*
 * Holds a monitor lock on an object from construction until disposal, so a using block scopes the
 * lock.
 */
using System;
using System.Threading;

internal class MyLock : IDisposable
{
	private object m_pObject;

	public MyLock(object pObject)
	{
		m_pObject = pObject;
		// Blocks until acquired; Dispose must run on this same thread.
		Monitor.Enter(m_pObject);
	}

	private void ReleaseLock()
	{
		Monitor.Exit(m_pObject);
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			Monitor.Exit(m_pObject);
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
