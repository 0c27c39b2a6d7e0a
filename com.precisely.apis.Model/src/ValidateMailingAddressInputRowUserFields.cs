using System;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace com.precisely.apis.Model
{
	/// <summary>
	/// One user field (name and value) passed with an input row and echoed back in the
	/// output's user_fields list.
	/// </summary>
	[DataContract]
	public class ValidateMailingAddressInputRowUserFields : IEquatable<ValidateMailingAddressInputRowUserFields>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ValidateMailingAddressInputRowUserFields" /> class.
		/// </summary>
		/// <param name="Name">Name of the user field.</param>
		/// <param name="Value">Value of the user field.</param>
		public ValidateMailingAddressInputRowUserFields(string Name = default(string), string Value = default(string))
		{
			this.Name = Name;
			this.Value = Value;
		}

		/// <summary>
		/// Name of the user field.
		/// </summary>
		[DataMember(Name="name", EmitDefaultValue=false)]
		public string Name { get; set; }

		/// <summary>
		/// Value of the user field.
		/// </summary>
		[DataMember(Name="value", EmitDefaultValue=false)]
		public string Value { get; set; }

		/// <summary>
		/// Returns the string presentation of the object
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("class ValidateMailingAddressInputRowUserFields {\n");
			sb.Append("  Name: ").Append(Name).Append("\n");
			sb.Append("  Value: ").Append(Value).Append("\n");
			sb.Append("}\n");
			return sb.ToString();
		}

		/// <summary>
		/// Returns the JSON string presentation of the object
		/// </summary>
		public string ToJson()
		{
			return JsonConvert.SerializeObject(this, Formatting.Indented);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as ValidateMailingAddressInputRowUserFields);
		}

		public bool Equals(ValidateMailingAddressInputRowUserFields other)
		{
			if (other == null)
				return false;

			return
				(this.Name == other.Name || this.Name != null && this.Name.Equals(other.Name)) &&
				(this.Value == other.Value || this.Value != null && this.Value.Equals(other.Value));
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 41;
				if (this.Name != null)
					hash = hash * 59 + this.Name.GetHashCode();
				if (this.Value != null)
					hash = hash * 59 + this.Value.GetHashCode();
				return hash;
			}
		}
	}
}
