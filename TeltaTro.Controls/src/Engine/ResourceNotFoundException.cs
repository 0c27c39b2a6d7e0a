using System;
using System.Reflection;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Exception to throw when resource cannot be found.
	/// </summary>
	[Serializable]
	public class ResourceNotFoundException : ApplicationException
	{
		#region Construction

		/// <summary>
		/// ResourceNotFoundException constructor.
		/// </summary>
		/// <param name="resId">Identifier of resource which cannot be found.</param>
		/// <param name="resTable">Identifier of table in which resource was not found.</param>
		/// <exception cref="ArgumentNullException">
		///  <para>If resId is null or empty string.</para>
		///  <para>If resTable is null or empty string.</para>
		///  <para>If assembly is null.</para>
		/// </exception>
		public ResourceNotFoundException(String resId, String resTable, Assembly assembly)
		{
			// Preconditions, this should only happen if a bug is encountered.
			if (resId == null || resId.Length == 0)
			{
				// An empty or null resource id or table raises ArgumentException, while a null
				// assembly raises ArgumentNullException.
				throw new ArgumentException();
			}
			if (resTable == null || resTable.Length == 0)
			{
				throw new ArgumentException();
			}
			if (assembly == null)
			{
				throw new ArgumentNullException();
			}
			
			// Initialize instance variables.
			_resourceId = resId;
			_resourceTable = resTable;
			_assembly = assembly;
		}


		#endregion Construction


		#region ApplicationException

        public override string Message
        {
            // The message is built on each read; for example "Cannot find resource Title in table
            // App.Strings within assembly App." The assembly appears by its simple name only.
            get { return String.Format(messageTemplate, _resourceId, _resourceTable, _assembly.GetName().Name); }
        }

		#endregion ApplicationException


		#region Public interface

		/// <summary>
		/// Identifier of resource which cannot be found.
		/// </summary>
		public String ResourceId
		{
			get { return _resourceId; }
		}


		/// <summary>
		/// Identifier of table in which resource was not found.
		/// </summary>
		public String ResourceTable
		{
			get { return _resourceTable; }
		}


		/// <summary>
		/// Reference to assembly containing resource which cannot be found.
		/// </summary>
		public Assembly Assembly
		{
			get { return _assembly; }
		}


		#endregion PublicIntreface

		
		#region Member variables

		private const string messageTemplate = "Cannot find resource {0} in table {1} within assembly {2}.";
        private string _resourceId;
        private string _resourceTable;
        private Assembly _assembly;

        #endregion Member variables
	}
}
