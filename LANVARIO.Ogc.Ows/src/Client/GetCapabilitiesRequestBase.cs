using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LANVARIO.Ogc.Ows.Client
{
    /// <summary>
    /// Availability options for sections in a capability response.
    /// </summary>
    public enum SectionType
    {
        All = 0,
        ServiceIdentification,
        ServiceProvider,
        OperationsMetadata,
        Contents
    }

    /// <summary>
    /// Base class for building GetCapabilities requests. 
    /// </summary>
    public class GetCapabilitiesRequestBase : AbstractRequest
    {
        private string _acceptVersionString;
        private string _updateSequence;
        private string _sectionString;
        private string _acceptFormatsString;

        /// <summary>
        /// Defaults to ProtocolMethod.Get, which is given by DEFAULT_PROTOCOL_METHOD.
        /// </summary>
        public GetCapabilitiesRequestBase(string serviceUrl, string serviceName)
            : this(DEFAULT_PROTOCOL_METHOD, serviceUrl, serviceName)
        {
        }

        #region Construction

        private List<string> _acceptVersion = new List<string>();
        private List<string> _sections = new List<string>();
        private List<string> _acceptFormats = new List<string>();

        /// <summary>
        /// Initialization construct.
        /// </summary>
        /// <param name="requestMethod"> The method use to contact the server. </param>
        /// <param name="serviceUrl"> The server Url address. </param>
        /// <param name="serviceName"> The name of the service. </param>
        public GetCapabilitiesRequestBase(ProtocolMethod requestMethod, string serviceUrl, string serviceName)
            : base(requestMethod, serviceUrl, serviceName, "GetCapabilities")
        {
        }

        #endregion

        public static ProtocolMethod DEFAULT_PROTOCOL_METHOD
        {
            get { return ProtocolMethod.Get; }
        }


        #region Properties

        /// <summary>
        /// Acceptable versions for response.
        /// </summary>
        public string AcceptVersions
        {
            get { return this.AcceptVersionToString(); }
            // The setter appends to the list rather than replacing it, so assigning "1.0.0" and
            // then "2.0.0" gives "1.0.0,2.0.0".
            set { this.AddAcceptVersions(value); }
        }

        /// <summary>
        /// Acceptable Versions.
        /// </summary>
        public Collection<string> AcceptVersionList
        {
            // This returns a wrapper over the live list, not a copy, so Add on the returned
            // collection changes the request but does not reset the cached string.
            get { return new Collection<string>(_acceptVersion); }
        }

        /// <summary>
        /// Adds a comma delimited string of version numbers to the list.
        /// If there were already values in the list, this string is appended to the end.
        /// </summary>
        /// <param name="versionString"> Comma delimited list of version numbers </param>
        /// <remarks>
        /// This also resets the version string.
        /// </remarks>
        protected void AddAcceptVersions(string versionString)
        {
            // Null or empty input is ignored. Pieces are not trimmed, so "1.0.0, 2.0.0" stores "
            // 2.0.0" with its leading space.
            if (string.IsNullOrEmpty(versionString))
            {
                return;
            }

            if (versionString.IndexOf(',') >= 0)
            {
                string[] versions = versionString.Split(',');
                foreach (string str in versions)
                {
                    _acceptVersion.Add(str);
                }
            }
            else
            {
                _acceptVersion.Add(versionString);
            }

            // The cache must be cleared after every change, or AcceptVersions would return the
            // string that was built before the change.
            _acceptVersionString = null;
        }

        /// <summary>
        /// Converts the Accept Versions to a comma delimited string, memoized
        /// </summary>
        /// <returns> The complete accept version String. </returns>
        protected string AcceptVersionToString()
        {
            if (_acceptVersionString == null)
            {
                _acceptVersionString = Common.ConcatStringValues(_acceptVersion, ',');
            }
            return _acceptVersionString;
        }

        /// <summary>
        /// UpdateSequence - used for cascading services.
        /// </summary>
        public string UpdateSequence
        {
            get { return _updateSequence; }
            set { _updateSequence = value; }
        }

        /// <summary>
        /// Desired sections in the response.
        /// </summary>
        public string Sections
        {
            get { return this.SectionsToString(); }
        }

        /// <summary>
        /// Add a <see cref="SectionType"/> of sections to be requested.
        /// </summary>
        /// <param name="sectionType"> The type of section to be requested. </param>
        /// <remarks>
        /// This also resets the sections string.
        /// </remarks>
        public virtual void AddSection(SectionType sectionType)
        {
            string type = System.Enum.GetName(typeof (SectionType), sectionType);
            // GetName returns null for a value that is not defined in SectionType, so such a value
            // is silently skipped.
            if (type != null)
            {
                this.AddSection(type, false);
            }
        }

        /// <summary>
        /// Collection of sections (getting this result creates a new collection).
        /// </summary>
        public Collection<string> SectionList
        {
            get { return new Collection<string>(_sections); }
        }

        /// <summary>
        /// Add a section to the groupings requested in the capabilities.
        /// </summary>
        /// <param name="section"> A section to add. </param>
        /// <param name="validate"> Not evaluated; the section is always added.</param>
        /// <remarks>
        /// This also resets the section string.
        /// </remarks>
        protected void AddSection(string section, bool validate)
        {
            // Duplicates are kept: adding the same section twice sends it twice.
            _sections.Add(section);
            _sectionString = null;
        }

        /// <summary>
        /// Convert Sections to a comma delimited string but memoize.
        /// </summary>
        /// <returns> A string containing a comma delimited list of sections. </returns>
        protected string SectionsToString()
        {
            if (_sectionString == null)
            {
                _sectionString = Common.ConcatStringValues(_sections, ',');
            }
            return _sectionString;
        }

        /// <summary>
        /// AcceptFormats
        /// </summary>
        public string AcceptFormats
        {
            get { return this.AcceptFormatsToString(); }
            set { this.AddAcceptFormats(value); }
        }

        /// <summary>
        /// Acceptable formats for the response.
        /// </summary>
        public Collection<string> AcceptFormatList
        {
            get { return new Collection<string>(_acceptFormats); }
        }

        /// <summary>
        /// Adds a comma delimited string of formats to the accept list.
        /// If there were already values in the list, this string is appended to the end.
        /// </summary>
        /// <param name="acceptFormatString"> Comma delimited list of accepted formats. </param>
        /// <remarks>
        /// This also resets the accept formats string.
        /// </remarks>
        protected void AddAcceptFormats(string acceptFormatString)
        {
            if (string.IsNullOrEmpty(acceptFormatString))
            {
                return;
            }

            // The format list follows the same rules as the version list: appending, no trimming,
            // and blank input ignored.
            if (acceptFormatString.IndexOf(',') >= 0)
            {
                string[] formats = acceptFormatString.Split(',');
                foreach (string str in formats)
                {
                    _acceptFormats.Add(str);
                }
            }
            else
            {
                _acceptFormats.Add(acceptFormatString);
            }

            _acceptFormatsString = null;
        }

        /// <summary>
        /// Converts the accept formats to a comma delimited string and memoize
        /// </summary>
        /// <returns> A comma delimited string. </returns>
        protected string AcceptFormatsToString()
        {
            if (_acceptFormatsString == null)
            {
                _acceptFormatsString = Common.ConcatStringValues(_acceptFormats, ',');
            }

            return _acceptFormatsString;
        }

        #endregion
    }
}
