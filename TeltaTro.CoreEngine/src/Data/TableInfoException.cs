using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// TeltaTro.Data.TableInfoException represents exceptions that occur at runtime in the TeltaTro Data Access Component.
	/// These exceptions are defined as exceptions that the TeltaTro application can recover from.
	/// TeltaTro.Data.TableInfoException extends System.ApplicationException 
	/// </summary>
	public class TableInfoException : System.ApplicationException
	{
		#region Fields

		/// <summary>
		/// Stays null when a constructor without a TableInfo is used, and is assigned only during
		/// construction.
		/// </summary>
		private TableInfo m_TableInfo; 

		#endregion

		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		internal TableInfoException()
		{}

		/// <summary>
		/// Constructors are internal, so only this assembly can raise this exception; other code
		/// can only catch it.
		/// </summary>
		internal TableInfoException(TableInfo tableInfo):base()
		{
			m_TableInfo = tableInfo;
		}

		internal TableInfoException(string message)
			:base(message)
		{}

		internal TableInfoException(string message, TableInfo tableInfo)
			:base(message)
		{
			m_TableInfo = tableInfo;
		}

		internal TableInfoException(string message, Exception inner)
			:base(message, inner)
		{}

		internal TableInfoException(string message, Exception inner, TableInfo tableInfo)
			:base(message, inner)
		{
			m_TableInfo = tableInfo;
		}

        #endregion

        #region Public Properties

		/// <summary>
		/// Gets a reference to the parent TableInfo instance
		/// </summary>
		public TableInfo TableInfo
		{
			get
			{
				// May be null, so callers must check before use.
				return m_TableInfo;
			}
		}
		#endregion
	}
}
