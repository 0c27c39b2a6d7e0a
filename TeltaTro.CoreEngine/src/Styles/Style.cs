using System;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Styles
{
	/// <summary>
	/// An abstract base class that defines the basic methods that all TeltaTro .NET Styles must implement, and the events they must fire when they are changed.
	/// </summary>

	public abstract class Style : ICloneable
	{
		internal bool				blockEvents = false;
		#region Public Methods

		/// <summary>
		/// Create a Deep Clone of the Style
		/// </summary>
		/// <returns>New cloned object</returns>
		public virtual object Clone()
		{
			return null;
		}

		/// <summary>
		/// Determine if the two Style objects are equal
		/// </summary>
		/// <param name="lhs">Left Hand Style</param>
		/// <param name="rhs">Right Hand Style</param>
		/// <returns>True if the two objects are equal; otherwise, false.</returns>
		public static bool operator == (Style lhs, Style rhs)
		{
			//deal first with a couple easy cases
			if( ((object)lhs == null) && ((object)rhs == null) ) return true;
			// The casts to object make these null checks by reference, so this operator does not
			// call itself.
			if( ((object)lhs == null) || ((object)rhs == null) ) return false;
			return lhs.Equals( rhs );
		}

		/// <summary>
		/// Determine if the two Style objects are not equal
		/// </summary>
		/// <param name="lhs">Left Hand Style</param>
		/// <param name="rhs">Right Hand Style</param>
		/// <returns>True if the two objects are not equal; otherwise, false.</returns>
		public static bool operator != (Style lhs, Style rhs)
		{
			return !( lhs == rhs);
		}

		/// <summary>
		/// Determines whether the given object is a Style with the same style name.
		/// </summary>
		/// <returns>True if the two objects are equal; otherwise, false.</returns>
		public override bool Equals( object obj )
		{
			if( !(obj is Style) )
				return false;

			// Equality depends only on the style name; other settings are ignored. Styles that
			// never had a name set share the default name and so compare equal.
			return( _styleName == ((Style)obj)._styleName );
		}

		/// <summary>
		/// Returns the hashcode for this object.
		/// </summary>
		/// <returns>Interger hashcode.</returns>
		public override int GetHashCode()
		{
			// Hashing the name keeps GetHashCode consistent with Equals.
			return _styleName.GetHashCode();
		}

		#endregion Public Methods
		#region Public Properties
		/// <summary>
		/// If setting a StyleName, or using as a reference style name, this must begin with an '@' sign
		/// </summary>
		protected internal string StyleName
		{
			get
			{
				return _styleName;
			}
			set
			{
				_styleName = value;
			}
		}

		#endregion Public Properties

		#region Events
		private event EventHandler              _changedEvent = null;
		/// <summary>
		/// Occurs when the style is changed
		/// </summary>
		public event EventHandler Changed
		{
			add    { _changedEvent += value; }
			remove { _changedEvent -= value; }
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Handler for a nested style's Changed event; it re-raises the change as this style's own,
		/// so listeners on the outer style hear it.
		/// </summary>
		internal void OnChildChanged( object sender, EventArgs e )
		{
			this.OnChanged();
		}
		#endregion Internal Methods
		#region Protected Methods

		internal void OnChanged()
		{
			// While blockEvents is set, no Changed event fires, including changes passed on from
			// nested styles.
			if( blockEvents )
				return;

			if( _changedEvent != null )
			{
				EventArgs e = new EventArgs();
				_changedEvent( this, e );
			}
		}

		#endregion Protected Methods
		#region Protected Members
		/// <summary>
		/// Converts the style to a string
		/// </summary>
		/// <returns>The value of the style</returns>
		public virtual string ToString( StyleStringType stringType )
		{
			return base.ToString();
		}

		/// <summary>
		/// Checks if the value is within the range with regards to a minimum and maximum value
		/// </summary>
		/// <param name="lVal">Value to check</param>
		/// <param name="lMinVal">Value of the minimum</param>
		/// <param name="lMaxVal">Value of the maximum</param>
		/// <returns>True if the value is within the minimum and maximum inclusively; otherwise, false.</returns>
		protected internal bool IsValidRange( long lVal, long lMinVal, long lMaxVal )
		{
			// Reversed bounds are swapped first, so argument order does not matter:
			// IsValidRange(5, 10, 1) checks 1..10 and returns true. Both ends are inclusive.
			if( lMinVal > lMaxVal )
			{
				long lTmp = lMinVal;
				lMinVal = lMaxVal;
				lMaxVal = lTmp;
			}

			if( lVal >= lMinVal && lVal <= lMaxVal )
				return true;
			else
				return false;
		}

		#endregion Protected Members

		#region Private Members
		private string				_styleName = "TeltaTro Style object";

		private string              _tagStyleParent		= "StyleParent";
		private string              _tagNamedStyleRef	= "NamedStyleRef";
		private XmlDocument         _xmlDoc;
		#endregion Private Members
	}
}
