using System;

using SchemaProviderDefinitions;


namespace MimdSchemaProvider
{
	class MimdSchemaSearchDefinitionImpl : ISearchSemanticsProvider
	{
		#region ISchemaSearchDefinition Members

		public bool ActiveByDefault
		{
			get
			{
				// This provider is not active by default - we have to ask for it.
				return false;
			}
		}

		/// <summary>
		/// Matching is case-insensitive, so "MIMD:METADATA" also returns semantics; any other key,
		/// null included, returns null while ActiveByDefault is false.
		/// </summary>
		public ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
		{
			if ((ActiveByDefault) ||
					(String.Compare(providerSupportKey, "mimd:Metadata", StringComparison.InvariantCultureIgnoreCase) == 0))
			{
				return new MimdSearchSemantics();
			}

			return null;
		}

		#endregion
	}
}
