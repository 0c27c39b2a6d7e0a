using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GeocodeAddin.Model;
using TeltaTro.Data;
using TeltaTro.MelsaNex.MiGeocode;
using TeltaTro.Types;
using TeltaTro.ThreeD.Api;
using GeocodeAddin.Properties;

namespace GeocodeAddin
{
    /// <summary>
    /// Bindable request. Every string field starts as an empty string, not null, so a field never
    /// mapped reads as "". CustomFields alone starts null.
    /// </summary>
    public class GeocodeRequest: IGeocodeRequest, INotifyPropertyChanged
    {
        #region Miapi Request Variables
        string _addressLine1 = string.Empty;
        string _addressLine2 = string.Empty;
        string _countrySubdivision = string.Empty;
        string _countrySecondarySubdivision = string.Empty;
        string _municipality = string.Empty;
        string _municipalitySubdivision = string.Empty;
        string _postalCode = string.Empty;
        string _country = string.Empty;
        string _secondaryPostalCode = string.Empty;
        string _placeName = string.Empty;
        Dictionary<string, string> _customFields = null;
        #endregion

        #region Miapi Request Properties
        /// <summary>
        /// Line 1 of the <see cref="GeocodeRequest"/>. Usually contains the street number and street name, if present
        /// </summary>
        /// <remarks>When using table imports, it is very likely this contains a concatenation of address fields and can be mapped to table columns.</remarks>
        [LocalizedDescription("ADDRESS")]
        public string AddressLine1
        {
            get { return _addressLine1; }
            set
            {
                // The != on strings is an ordinal value comparison. Assigning the same text again
                // raises no PropertyChanged, and every string setter below follows this rule.
                if (value != _addressLine1)
                {
                    _addressLine1 = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Line 2 of the <see cref="GeocodeRequest"/>. Usually contains the street number and street name, if present
        /// </summary>
        /// <remarks>When using table imports, it is very likely this contains a concatenation of address fields and can be mapped to table columns.</remarks>
        [LocalizedDescription("ADDRESS2")]
        public string AddressLine2
        {
            get { return _addressLine2; }
            set
            {
                if (value != _addressLine2)
                {
                    _addressLine2 = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The CountrySubdivision of the <see cref="GeocodeRequest"/>. Name of the "State or Province" of a location.
        /// </summary>
        /// <remarks>When using table imports, it is very likely this contains a concatenation of address fields and can be mapped to table columns.</remarks>
        [LocalizedDescription("STATE_PROVINCE")]
        public string CountrySubdivision
        {
            get { return _countrySubdivision; }
            set
            {
                if (value != _countrySubdivision)
                {
                    _countrySubdivision = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The CountrySecondarySubdivision of the <see cref="GeocodeRequest"/>. Name of the County of a location.
        /// </summary>
        /// <remarks>When using table imports, it is very likely this contains a concatenation of address fields and can be mapped to table columns.</remarks>
        public string CountrySecondarySubdivision
        {
            get { return _countrySecondarySubdivision; }
            set
            {
                if (value != _countrySecondarySubdivision)
                {
                    _countrySecondarySubdivision = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The Municipality of the <see cref="GeocodeRequest"/>. Name of the City, Town of a location.
        /// </summary>
        /// <remarks>When using table imports, it is very likely this contains a concatenation of address fields and can be mapped to table columns.</remarks>
        [LocalizedDescription("CITY_TOWN")]
        public string Municipality
        {
            get { return _municipality; }
            set
            {
                if (value != _municipality)
                {
                    _municipality = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The MunicipalitySubdivision of the <see cref="GeocodeRequest"/>. Name of the Town, Suburb,
        /// District of a location.
        /// </summary>
        /// <remarks>When using table imports, it is very likely this contains a concatenation of address fields and can be mapped to table columns.</remarks>
        public string MunicipalitySubdivision
        {
            get { return _municipalitySubdivision; }
            set
            {
                if (value != _municipalitySubdivision)
                {
                    _municipalitySubdivision = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The PostalCode of the <see cref="GeocodeRequest"/>.
        /// </summary>
        [LocalizedDescription("POSTALCODE")]
        public string PostalCode
        {
            get { return _postalCode; }
            set
            {
                if (value != _postalCode)
                {
                    _postalCode = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The Country of the <see cref="GeocodeRequest"/>.
        /// </summary>
        [LocalizedDescription("COUNTRY")]
        public string Country
        {
            get { return _country; }
            set
            {
                if (value != _country)
                {
                    _country = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The SecondaryPostalCode of the <see cref="GeocodeRequest"/>.
        /// </summary>
        public string SecondaryPostalCode
        {
            get { return _secondaryPostalCode; }
            set
            {
                if (value != _secondaryPostalCode)
                {
                    _secondaryPostalCode = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The PlaceName of the <see cref="GeocodeRequest"/>.
        /// </summary>
        public string PlaceName
        {
            get { return _placeName; }
            set
            {
                if (value != _placeName)
                {
                    _placeName = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// A collection of key value pair mapping to any additional fields supported by the Geocoding server.
        /// </summary>
        public Dictionary<string, string> CustomFields
        {
            get { return _customFields; }
            set
            {
                // This compares references. A new dictionary with identical contents still raises
                // PropertyChanged, while adding entries to the current dictionary raises nothing.
                if (ReferenceEquals(value, _customFields)) return;
                _customFields = value;
                OnPropertyChanged();
            }
        }
        #endregion

        public GeocodeRequest()
        {

        }
        /// <summary>
        /// The mapping holds column names, not values. A mapped name that is null, empty or equal
        /// to Resources.EmptyField_Text means no column and is skipped, so that field keeps "".
        /// Otherwise the feature's value in that column is copied as its ToString() text.
        /// </summary>
        public GeocodeRequest(IGeocodeRequest tableColGeocodeRequestMapping, Feature feature, GeocodingTaskParams geocodeTaskParams)
        {
            // PostalCode is read at every level, even when geocodeTaskParams is null.
            if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.PostalCode) && tableColGeocodeRequestMapping.PostalCode != Resources.EmptyField_Text)
            {
                this.PostalCode = feature[tableColGeocodeRequestMapping.PostalCode].ToString();
            }

            // With a single-line address style, AddressLine1 is read even at the Basic level,
            // which otherwise reads only the postal code. When geocodeTaskParams is null, only the
            // postal code is read.
            if (geocodeTaskParams!= null && geocodeTaskParams.AddressStyle==AddressStyleOptions.Singleline && !string.IsNullOrEmpty(tableColGeocodeRequestMapping.AddressLine1) && tableColGeocodeRequestMapping.AddressLine1 != Resources.EmptyField_Text)
            {
                this.AddressLine1 = feature[tableColGeocodeRequestMapping.AddressLine1].ToString();
            }

            // All remaining fields are read only when the level is not Basic. At Basic the request
            // carries the postal code, plus AddressLine1 for single-line style.
            if (geocodeTaskParams != null && geocodeTaskParams.GeocodeLevel != GeocodeLevelsEnum.Basic)
            {
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.SecondaryPostalCode) && tableColGeocodeRequestMapping.SecondaryPostalCode != Resources.EmptyField_Text)
                {
                    this.SecondaryPostalCode = feature[tableColGeocodeRequestMapping.SecondaryPostalCode].ToString();
                }
                // This can assign AddressLine1 a second time with the same text. The setter's
                // equality check keeps it to a single notification.
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.AddressLine1) && tableColGeocodeRequestMapping.AddressLine1 != Resources.EmptyField_Text)
                {
                    this.AddressLine1 = feature[tableColGeocodeRequestMapping.AddressLine1].ToString();
                }
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.Country) && tableColGeocodeRequestMapping.Country != Resources.EmptyField_Text)
                {
                    this.Country = feature[tableColGeocodeRequestMapping.Country].ToString();
                }
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.AddressLine2) && tableColGeocodeRequestMapping.AddressLine2 != Resources.EmptyField_Text)
                {
                    this.AddressLine2 = feature[tableColGeocodeRequestMapping.AddressLine2].ToString();
                }
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.CountrySubdivision) && tableColGeocodeRequestMapping.CountrySubdivision != Resources.EmptyField_Text)
                {
                    this.CountrySubdivision = feature[tableColGeocodeRequestMapping.CountrySubdivision].ToString();
                }
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.CountrySecondarySubdivision) && tableColGeocodeRequestMapping.CountrySecondarySubdivision != Resources.EmptyField_Text)
                {
                    this.CountrySecondarySubdivision = feature[tableColGeocodeRequestMapping.CountrySecondarySubdivision].ToString();
                }
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.Municipality) && tableColGeocodeRequestMapping.Municipality != Resources.EmptyField_Text)
                {
                    this.Municipality = feature[tableColGeocodeRequestMapping.Municipality].ToString();
                }
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.MunicipalitySubdivision) && tableColGeocodeRequestMapping.MunicipalitySubdivision != Resources.EmptyField_Text)
                {
                    this.MunicipalitySubdivision = feature[tableColGeocodeRequestMapping.MunicipalitySubdivision].ToString();
                }
                if (!string.IsNullOrEmpty(tableColGeocodeRequestMapping.PlaceName) && tableColGeocodeRequestMapping.PlaceName != Resources.EmptyField_Text)
                {
                    this.PlaceName = feature[tableColGeocodeRequestMapping.PlaceName].ToString();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the setters pass no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
