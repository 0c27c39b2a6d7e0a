using System;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Error to report when type of resource doesn't match expectation.
	/// </summary>
	[Serializable]
	public class ResourceTypeMismatchException : ApplicationException
	{
		#region Construction

		/// <summary>
		/// ResourceTypeMismatchException Constructor.
		/// </summary>
		/// <param name="resId"></param>
		/// <param name="expectedType"></param>
		/// <param name="actualType"></param>
		public ResourceTypeMismatchException(String resId, Type expectedType, Type actualType)
		{
			if (resId == null || resId.Length == 0)
			{
				// A null or empty id raises ArgumentException; the two null types raise
				// ArgumentNullException.
				throw new ArgumentException();
			}
			if (expectedType == null)
			{
				throw new ArgumentNullException();
			}
			if (actualType == null)
			{
				throw new ArgumentNullException();
			}

			_resourceId = resId;
			_expectedType = expectedType;
			_actualType = actualType;
		}


		#endregion Construction

		
		#region ApplicationException

        public override string Message
        {
            // The arguments are ordered actual type, then expected type, to match the template;
            // for example "Resource Logo is type System.Byte[]; expected type
            // System.Drawing.Bitmap."
            get { return String.Format(messageTemplate, _resourceId, _actualType.ToString(), _expectedType.ToString()); }
        }

		#endregion ApplicationException


		#region Public interface

		/// <summary>
		/// Identifier of resource which was unexpected type.
		/// </summary>
		public String ResourceId
		{
			get { return _resourceId; }
		}

		#endregion Public interface
		

		#region Member variables

        private const string messageTemplate = "Resource {0} is type {1}; expected type {2}.";
        private string _resourceId;
        private Type _expectedType;
        private Type _actualType;


        #endregion Member variables
	}
}
