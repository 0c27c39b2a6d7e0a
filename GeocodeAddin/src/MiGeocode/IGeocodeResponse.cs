/*
 * Describes one geocoded address as plain settable values: address parts, postal codes, country
 * and match quality, a point given both as X and Y with its SrsName and as Longitude and Latitude
 * strings, and AdditionalFields for any other named values.
 */
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.MiGeocode
{
  /// <summary>The geocode service's answer for one address (GeocodeAddin.GeocodeResponse).</summary>
  public interface IGeocodeResponse
  {
    string AddressLine1 { get; set; }
    string AddressLine2 { get; set; }
    string CountrySubdivision { get; set; }
    string CountrySecondarySubdivision { get; set; }
    string Municipality { get; set; }
    string MunicipalitySubdivision { get; set; }
    string FormattedAddress { get; set; }
    string PostalCode { get; set; }
    string FullPostalCode { get; set; }
    string Country { get; set; }
    string MatchCode { get; set; }
    /// <summary>
    /// IsCloseMatch is a separate flag beside the MatchCode text; nothing in the interface ties the
    /// two together.
    /// </summary>
    bool IsCloseMatch { get; set; }
    double X { get; set; }
    double Y { get; set; }
    string SrsName { get; set; }
    string SecondaryPostalCode { get; set; }
    string PlaceName { get; set; }
    string ResultCode { get; set; }
    string InputKeyValue { get; set; }
    Dictionary<string, string> AdditionalFields { get; set; }
    string Longitude { get; set; }
    string Latitude { get; set; }
  }
}
