/*
 * Declares a class whose constructor takes a property name and a bool-returning delegate.
 */
using System;

namespace TeltaTro.RasterEngine.UI.UIValidator
{
	public class ValidationRules
	{
		public ValidationRules(string propertyName, Func<bool> validateDelegate)
		{

		}
	}
}
