using System;

using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// This is the typed exception TeltaTro.Data users will receive when there
	/// is a problem interacting with a TeltaTro table.
	/// </summary>
	public class TableException : System.ApplicationException
	{
		//Current table causing the exception
		private Table _table;

		/// <summary>
		/// Constructs a new TableException
		/// </summary>
		internal TableException () : base ()
		{}

		/// <summary>
		/// Constructs a new TableException
		/// </summary>
		/// <param name="table">Table that caused the exception</param>
		internal TableException(Table table)
			: base()
		{
			// No message is passed here, so the base class supplies its default message and only
			// the table is recorded.
			_table = table;
		}

		/// <summary>
		/// Constructs a new TableException
		/// </summary>
		/// <param name="message">Error Message</param>
		internal TableException(string message) : base(message)
		{}

		/// <summary>
		/// Constructs a new TableException
		/// </summary>
		/// <param name="message">Error Message</param>
		/// <param name="table">Table that caused the exception</param>
		internal TableException(string message, Table table)
			: base(message)
		{
			_table = table;
		}

		/// <summary>
		/// Internal main TableException constructor
		/// </summary>
		/// <param name="message">Error Message</param>
		/// <param name="inner">Inner Exception</param>
		internal TableException(string message, System.Exception inner)
			: base(message,inner)
		{}

		/// <summary>
		/// Internal main TableException constructor
		/// </summary>
		/// <param name="message">Error Message</param>
		/// <param name="inner">Inner Exception</param>
		/// <param name="table">Table that caused the exception</param>
		internal TableException(string message, System.Exception inner, Table table)
			: base(message,inner)
		{
			// Carries both the underlying cause and the table, so the caller can see what failed
			// and where.
			_table = table;
		}

		/// <summary>
		/// Table that caused the exception
		/// </summary>
		public Table Table
		{
			// Returns null when the exception came from a constructor that takes no table, so
			// callers must check it before use.
			get { return _table; }
		}
	}
}
