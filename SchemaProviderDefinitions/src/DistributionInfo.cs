namespace SchemaProviderDefinitions
{
    /// <summary>
    /// A distribution link read from a record: its address, protocol, name and description, any of
    /// which but the address may be null.
    /// </summary>
    public class DistributionInfo : IDistributionInfo
    {
        private readonly string _url;
        private readonly string _protocol;
        private readonly string _name;
        private readonly string _description;

        public DistributionInfo(string url, string protocol, string name, string description)
        {
            _url = url;
            _protocol = protocol;
            _name = name;
            _description = description;
        }

        public string Url { get { return _url; } }

        public string Protocol { get { return _protocol; } }

        public string Name { get { return _name; } }

        public string Description { get { return _description; } }

        public override string ToString()
        {
            return string.IsNullOrEmpty(_name) ? _url : _name;
        }
    }
}
