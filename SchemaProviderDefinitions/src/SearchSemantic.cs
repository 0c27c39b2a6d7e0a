namespace SchemaProviderDefinitions
{
    /// <summary>
    /// What a search field means. The providers spell the members in several ways; names that
    /// mean one thing share one value.
    /// </summary>
    public enum SearchSemantic
    {
        Title = 0,
        TITLE = Title,

        Abstract = 1,
        ABSTRACT = Abstract,

        Keyword = 2,
        KEYWORD = Keyword,
        Subject = Keyword,

        Created = 3,
        FILECREATION = Created,

        Published = 4,

        Modified = 5,
        LastModified = Modified,
        FILEMODIFICATION = Modified,

        GeneralDate = 6,
        General = GeneralDate,
        GenericDate = GeneralDate,
    }
}
