using System;
using TeltaTro.AllTypeWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Transient key that identifies a record.
	/// </summary>
	[Serializable]
	public sealed class Key : IKey, ICloneable
	{
		internal string  m_strKey ;
		internal Key( mMIDataKey wKey )
		{
			m_strKey = wKey.Serialize();
		}

		/// <summary>
		/// Constructs an empty key.
		/// </summary>
		public Key(){m_strKey = null;}

		/// <summary>
		/// Constructs a serialized key.
		/// </summary>
		/// <param name="serializedKey">A key value serialized to a string.</param>
		public Key( string serializedKey )
		{
			m_strKey = serializedKey;
		}


		/// <summary>
		/// Override of Object Equals
		/// </summary>
		public override bool Equals(Object obj)
		{
			if( !(obj is Key))
			{
				return false ;
			}

			if( obj == null )
				return false ;
		
			// Delegating to the operator keeps Equals and == in agreement.
			return this == (Key)obj ;
		}

		/// <summary>
		/// Override of Object HashCode
		/// </summary>
		public override Int32 GetHashCode ()
		{
			// An empty key hashes to 0, which keeps empty keys, which are equal, in one hash
			// bucket.
			return this.Value == null ? 0 : this.Value.GetHashCode() ;
		}
		/// <summary>
		/// Returns a copy of this Key.
		/// </summary>
		/// <returns>A copy of this Key object.</returns>
		public Key Clone()
		{
			// Strings are immutable, so the clone can share the same string.
			return new Key( m_strKey );
		}
		IKey IKey.Clone()
		{
			return this.Clone();
		}
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Gets or sets the string value of this Key.
		/// </summary>
		public string Value { get { return m_strKey; } set { m_strKey = value; } }

        /// <summary>
        /// Assigns the Key
        /// </summary>
        /// <param name="rhs">a Key object.</param>
        /// <returns>true</returns>
        public bool Assign( Key rhs )
		{
			// A null rhs throws NullReferenceException.
			m_strKey = rhs.m_strKey;
			return true;
		}

        /// <summary>
        /// Returns the string representation of the Key
        /// </summary>
        /// <returns>The string representation of the Key.</returns>
        public override string ToString()
		{
			return m_strKey ;
		}

        /// <summary>
        /// Checks the equicality of two Key objects
        /// </summary>
        /// <param name="lhs">a Key object</param>
        /// <param name="rhs">a Key object</param>
        /// <returns>true if they are equal, false if not.</returns>
        public static bool operator == ( Key lhs, Key rhs )
		{
			// The casts to object keep these null checks from calling this operator again and
			// recursing forever.
			if( (object)lhs == null && (object)rhs == null )
				return true ;

			if( (object)lhs == null || (object)rhs == null )
				return false ;

			string strlhs = lhs.Value ;
			string strrhs = rhs.Value;

			// string.Compare treats two null values as equal and a null value as less than any
			// string, so two empty keys are equal.
			return string.Compare( strlhs, strrhs ) == 0;
		}

        /// <summary>
        /// Checks the inequicality of two Key objects
        /// </summary>
        /// <param name="lhs">a Key object</param>
        /// <param name="rhs">a Key object</param>
        /// <returns>true if they are not equal, false if they are.</returns>
        public static bool operator != ( Key lhs, Key rhs )
		{
			return ! (lhs == rhs) ;
		}

		/// <summary>
		/// Compares two Key objects
		/// </summary>
		/// <param name="keyA">a Key object</param>
		/// <param name="keyB">a Key object</param>
		/// <returns>Integer that indicate the relationship between the two Key objects -1 (less than), 0 (equal), 1 (greater than)</returns>
		public static int Compare(Key keyA, Key keyB)
		{
			// These comparisons use the overloaded operator, so only null references match here;
			// an empty key is not null and sorts by its value.
			if( keyA == (Key)null && keyB == (Key)null )
				return 0 ;

			if( keyA == (Key)null)
				return -1 ;

			if( keyB == (Key)null )
				return 1 ;

			return string.Compare(keyA.ToString(), keyB.ToString() );
		}

	}
}
