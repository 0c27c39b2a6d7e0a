namespace SchemaProviderDefinitions
{
    /// <summary>
    /// Describes the schema and catalogue a record came from; the catalogue browser hands one to
    /// every provider call. The providers read nothing from it.
    /// </summary>
    public interface ISchemaInfo
    {
    }
}
