using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LANVARIO.Ogc.Ows
{
    /// <summary>
    /// ows:ServiceIdentification: titles, abstracts, keywords, service type and versions, fees and
    /// access constraints.
    /// </summary>
    public class ServiceIdentification
    {
        private readonly List<string> _titles = new List<string>();
        private readonly List<string> _abstracts = new List<string>();
        private readonly List<string> _keywords = new List<string>();
        private readonly List<string> _serviceTypeVersions = new List<string>();

        public void AddTitle(string title)
        {
            if (title != null) _titles.Add(title);
        }

        public void AddAbstract(string text)
        {
            if (text != null) _abstracts.Add(text);
        }

        public void AddKeyword(string keyword)
        {
            if (keyword != null) _keywords.Add(keyword);
        }

        public void AddServiceTypeVersionRange(IEnumerable<string> versions)
        {
            if (versions != null) _serviceTypeVersions.AddRange(versions);
        }

        /// <summary>The first title, or null.</summary>
        public string Title
        {
            get { return _titles.Count > 0 ? _titles[0] : null; }
        }

        /// <summary>The first abstract, or null.</summary>
        public string Abstract
        {
            get { return _abstracts.Count > 0 ? _abstracts[0] : null; }
        }

        public ReadOnlyCollection<string> Titles { get { return _titles.AsReadOnly(); } }

        public ReadOnlyCollection<string> Abstracts { get { return _abstracts.AsReadOnly(); } }

        public ReadOnlyCollection<string> Keywords { get { return _keywords.AsReadOnly(); } }

        public ReadOnlyCollection<string> ServiceTypeVersions { get { return _serviceTypeVersions.AsReadOnly(); } }

        public string ServiceType { get; set; }

        public string Fees { get; set; }

        public string AccessConstraints { get; set; }
    }

    /// <summary>
    /// ows:ServiceProvider: name, site and contact.
    /// </summary>
    public class ServiceProvider
    {
        private readonly ServiceContact _contact = new ServiceContact();

        public string Name { get; set; }

        public string Site { get; set; }

        public ServiceContact Contact
        {
            get { return _contact; }
        }
    }

    /// <summary>
    /// ows:ServiceContact: the responsible party and how to reach it.
    /// </summary>
    public class ServiceContact
    {
        private readonly ResponsibleParty _responsibleParty = new ResponsibleParty();

        public ResponsibleParty ResponsibleParty
        {
            get { return _responsibleParty; }
        }

        public ContactInfo ContactInfo { get; set; }
    }

    /// <summary>
    /// The person and position named in a service contact.
    /// </summary>
    public class ResponsibleParty
    {
        public string IndividualName { get; set; }

        public string PositionName { get; set; }

        public string Role { get; set; }
    }

    /// <summary>
    /// ows:ContactInfo: phone, address, hours and instructions.
    /// </summary>
    public class ContactInfo
    {
        private readonly Telephone _telephone = new Telephone();
        private readonly Address _address = new Address();

        public Telephone Telephone { get { return _telephone; } }

        public Address Address { get { return _address; } }

        public string HoursOfService { get; set; }

        public string ContactInstructions { get; set; }
    }

    /// <summary>
    /// ows:Phone: voice and facsimile numbers.
    /// </summary>
    public class Telephone
    {
        private readonly List<string> _voice = new List<string>();
        private readonly List<string> _facsimile = new List<string>();

        public void AddVoice(string number) { _voice.Add(number); }

        public void AddFacsimile(string number) { _facsimile.Add(number); }

        public ReadOnlyCollection<string> Voice { get { return _voice.AsReadOnly(); } }

        public ReadOnlyCollection<string> Facsimile { get { return _facsimile.AsReadOnly(); } }
    }

    /// <summary>
    /// ows:Address.
    /// </summary>
    public class Address
    {
        private readonly List<string> _deliveryPoints = new List<string>();
        private readonly List<string> _postalCodes = new List<string>();
        private readonly List<string> _countries = new List<string>();
        private readonly List<string> _electronicMailAddresses = new List<string>();

        public void AddDeliveryPoint(string value) { _deliveryPoints.Add(value); }

        public void AddPostalCode(string value) { _postalCodes.Add(value); }

        public void AddCountry(string value) { _countries.Add(value); }

        public void AddElectronicMailAddress(string value) { _electronicMailAddresses.Add(value); }

        public string City { get; set; }

        public string AdministrativeArea { get; set; }

        public ReadOnlyCollection<string> DeliveryPoints { get { return _deliveryPoints.AsReadOnly(); } }

        public ReadOnlyCollection<string> PostalCodes { get { return _postalCodes.AsReadOnly(); } }

        public ReadOnlyCollection<string> Countries { get { return _countries.AsReadOnly(); } }

        public ReadOnlyCollection<string> ElectronicMailAddresses { get { return _electronicMailAddresses.AsReadOnly(); } }
    }

    /// <summary>
    /// A named parameter or constraint with its allowed values.
    /// </summary>
    public class NamedWithValues
    {
        private readonly List<string> _values = new List<string>();

        public string Name { get; set; }

        public void AddValue(string value) { _values.Add(value); }

        public ReadOnlyCollection<string> Values { get { return _values.AsReadOnly(); } }
    }

    /// <summary>
    /// Something that carries parameters and constraints (an operation, one of its HTTP
    /// methods, or the operations metadata).
    /// </summary>
    public abstract class ParameterizedBase
    {
        private readonly List<NamedWithValues> _constraints = new List<NamedWithValues>();
        private readonly List<NamedWithValues> _parameters = new List<NamedWithValues>();

        public List<NamedWithValues> ConstraintsInternal { get { return _constraints; } }

        public List<NamedWithValues> ParametersInternal { get { return _parameters; } }

        public ReadOnlyCollection<NamedWithValues> Constraints { get { return _constraints.AsReadOnly(); } }

        public ReadOnlyCollection<NamedWithValues> Parameters { get { return _parameters.AsReadOnly(); } }

        /// <summary>The parameter with the name (any case), or null.</summary>
        public NamedWithValues GetParameter(string name)
        {
            foreach (NamedWithValues p in _parameters)
            {
                if (string.Compare(p.Name, name, System.StringComparison.OrdinalIgnoreCase) == 0)
                    return p;
            }
            return null;
        }
    }

    /// <summary>
    /// One ows:Get or ows:Post endpoint of an operation.
    /// </summary>
    public class HttpRequest : ParameterizedBase
    {
        public HttpRequest(string href)
        {
            Href = href;
        }

        public string Href { get; private set; }
    }

    /// <summary>
    /// ows:DCP/ows:HTTP of an operation: its GET and POST endpoints.
    /// </summary>
    public class Http
    {
        private readonly List<HttpRequest> _get = new List<HttpRequest>();
        private readonly List<HttpRequest> _post = new List<HttpRequest>();

        public HttpRequest AddGet(string href)
        {
            HttpRequest request = new HttpRequest(href);
            _get.Add(request);
            return request;
        }

        public HttpRequest AddPost(string href)
        {
            HttpRequest request = new HttpRequest(href);
            _post.Add(request);
            return request;
        }

        public ReadOnlyCollection<HttpRequest> Get { get { return _get.AsReadOnly(); } }

        public ReadOnlyCollection<HttpRequest> Post { get { return _post.AsReadOnly(); } }
    }

    /// <summary>
    /// ows:Operation: its name, endpoints, parameters and constraints.
    /// </summary>
    public class Operation : ParameterizedBase
    {
        private readonly Http _http = new Http();

        public string Name { get; set; }

        public Http Http { get { return _http; } }
    }

    /// <summary>
    /// ows:OperationsMetadata: the operations, the shared parameters and constraints, and the
    /// LANVARIO extended capabilities.
    /// </summary>
    public class OperationsMetadata : ParameterizedBase
    {
        private readonly List<Operation> _operations = new List<Operation>();

        public void AddOperation(Operation operation)
        {
            _operations.Add(operation);
        }

        public ReadOnlyCollection<Operation> Operations { get { return _operations.AsReadOnly(); } }

        /// <summary>The operation with the name (any case), or null.</summary>
        public Operation GetOperation(string name)
        {
            foreach (Operation op in _operations)
            {
                if (string.Compare(op.Name, name, System.StringComparison.OrdinalIgnoreCase) == 0)
                    return op;
            }
            return null;
        }

        public LanvarioExtendedCapabilities LanvarioExtendedCapabilities { get; set; }
    }

    /// <summary>
    /// The LANVARIO values in ows:ExtendedCapabilities: the repository and manager addresses.
    /// </summary>
    public class LanvarioExtendedCapabilities
    {
        public string RepositoryUrl { get; set; }

        public string TeltaTroManagerUrl { get; set; }

        public string EditUrl { get; set; }

        /// <summary>
        /// True when at least one of the addresses was given.
        /// </summary>
        public bool CheckValid()
        {
            return !string.IsNullOrEmpty(RepositoryUrl) || !string.IsNullOrEmpty(TeltaTroManagerUrl) || !string.IsNullOrEmpty(EditUrl);
        }
    }
}
