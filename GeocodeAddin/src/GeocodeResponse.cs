using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TeltaTro.MelsaNex.MiGeocode;

namespace GeocodeAddin
{
    /// <summary>
    /// Bindable response. Unlike the request, every string field starts null. IsCloseMatch starts
    /// false, and X and Y start at 0, so an unset point reads as 0,0. ResultCode is the only member
    /// that is not virtual, so a subclass cannot override it.
    /// </summary>
    public class GeocodeResponse: IGeocodeResponse, INotifyPropertyChanged
    {
        #region Miapi Response Variables
        private string _addressLine1;
        private string _addressLine2;
        private string _countrySubdivision;
        private string _countrySecondarySubdivision;
        private string _municipality;
        private string _municipalitySubdivision;
        private string _formattedAddress;
        private string _postalCode;
        private string _country;
        private string _matchCode;
        private bool _isCloseMatch;
        private double _x;
        private double _y;
        private string _srsName;
        private string _secondaryPostalCode;
        private string _placeName;
        private string _resultCode;
        private string _inputKeyValue;
        private Dictionary<string, string> _additionalFields;
        private string _longitude;
        private string _latitude;
        private string _fullPostalCode;
        #endregion

        #region Miapi Response Properties
        /// <summary>
        /// A concatenation of address fields from the response
        /// </summary>
        public virtual string AddressLine1 { get => _addressLine1; set
            {
                // PropertyChanged is raised only when the value differs. The string setters below
                // use the same ordinal comparison.
                if (value != _addressLine1)
                {
                    _addressLine1 = value;
                    OnPropertyChanged();
                }
            } }
        /// <summary>
        /// A concatenation of address fields from the response
        /// </summary>
        public virtual string AddressLine2 { get => _addressLine2; set
            {
                if (value != _addressLine2)
                {
                    _addressLine2 = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string CountrySubdivision { get => _countrySubdivision; set
            {
                if (value != _countrySubdivision)
                {
                    _countrySubdivision = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string CountrySecondarySubdivision { get => _countrySecondarySubdivision; set
            {
                if (value != _countrySecondarySubdivision)
                {
                    _countrySecondarySubdivision = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string Municipality { get => _municipality; set
            {
                if (value != _municipality)
                {
                    _municipality = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string MunicipalitySubdivision { get => _municipalitySubdivision; set
            {
                if (value != _municipalitySubdivision)
                {
                    _municipalitySubdivision = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string FormattedAddress { get => _formattedAddress; set
            {
                if (value != _formattedAddress)
                {
                    _formattedAddress = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string PostalCode { get => _postalCode; set
            {
                if (value != _postalCode)
                {
                    _postalCode = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string FullPostalCode { get => _fullPostalCode; set
            {
                // Nothing here links FullPostalCode to PostalCode and SecondaryPostalCode. Each
                // one is set on its own.
                if (value != _fullPostalCode)
                {
                    _fullPostalCode = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string Country { get => _country; set
            {
                if (value != _country)
                {
                    _country = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The address match code from the response
        /// </summary>
        public virtual string MatchCode { get => _matchCode; set
            {
                if (value != _matchCode)
                {
                    _matchCode = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// A boolean indicating a close match
        /// </summary>
        public virtual bool IsCloseMatch { get => _isCloseMatch; set
            {
                if (value != _isCloseMatch)
                {
                    _isCloseMatch = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Long/X of the result if applicable to the geocode mode ( MatchAddress )
        /// </summary>
        public virtual double X { get => _x; set
            {
                // Under the double != comparison, NaN never equals NaN, so assigning NaN raises
                // PropertyChanged every time, even if X is already NaN.
                if (value != _x)
                {
                    _x = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Lat/Y of the result if applicable to the geocode mode ( MatchAddress )
        /// </summary>
        public virtual double Y { get => _y; set
            {
                if (value != _y)
                {
                    _y = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// CRS name ( similar to http://spatialreference.org/ref/epsg/wgs-84/ )
        /// </summary>
        public virtual string SrsName { get => _srsName; set
            {
                if (value != _srsName)
                {
                    _srsName = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The second part of a postal code where applicable
        /// </summary>
        public virtual string SecondaryPostalCode { get => _secondaryPostalCode; set
            {
                if (value != _secondaryPostalCode)
                {
                    _secondaryPostalCode = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An individual address field from the response
        /// </summary>
        public virtual string PlaceName { get => _placeName; set
            {
                if (value != _placeName)
                {
                    _placeName = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Any additional result codes supported by the service
        /// </summary>
        public string ResultCode { get => _resultCode; set
            {
                if (value != _resultCode)
                {
                    _resultCode = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// An internal key that is independent of the input
        /// </summary>
        public virtual string InputKeyValue { get => _inputKeyValue; set
            {
                if (value != _inputKeyValue)
                {
                    _inputKeyValue = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// A collection key value pair of unrecognized field names as returned by the server
        /// </summary>
        public virtual Dictionary<string, string> AdditionalFields { get => _additionalFields; set
            {
                // This compares references. Replacing the dictionary with an equal copy still
                // notifies, while changing its entries in place does not.
                if (ReferenceEquals(value, _additionalFields)) return;
                _additionalFields = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Longitude and Latitude are strings kept apart from the double X and Y. No code here
        /// keeps the two pairs in step.
        /// </summary>
        public virtual string Longitude { get => _longitude; set
            {
                if (value != _longitude)
                {
                    _longitude = value;
                    OnPropertyChanged();
                }
            }
        }

        public virtual string Latitude { get => _latitude; set
            {
                if (value != _latitude)
                {
                    _latitude = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #region Helper Properties and Methods

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public GeocodeResponse()
        {

        }
        #endregion
    }
}
