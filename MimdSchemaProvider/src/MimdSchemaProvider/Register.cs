using System.Collections.Generic;
using SchemaProviderDefinitions;


namespace MimdSchemaProvider
{
	/// <summary>
	/// This class is used for self-registration.  Each external assembly that wishes to
	/// self-register must contain a Register class that implements AddProviders methods
	/// for each of the Provider classes they need to get registered with.
	/// </summary>
	public static class Register
	{

		// This class provides IRecordViewer support to the outside world.
		//

		public static void AddProviders(ICollection<ISchemaViewerProvider> list)
		{
			// Host calls this overload to collect record viewer and editor providers.
			list.Add(new MimdSchemaViewerProviderImpl());
		}


		// This class provides Search semantics to the outside world.
		//
		public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
		{
			// Host calls this overload to collect search semantics providers; the provider only
			// answers for the mimd:Metadata key.
			list.Add(new MimdSchemaSearchDefinitionImpl());
		}

	}
}
