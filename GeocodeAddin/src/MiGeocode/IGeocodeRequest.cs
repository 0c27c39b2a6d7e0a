/*
 * Holds one address as separate settable string parts, from the two address lines through
 * subdivisions, municipality, postal codes and country, plus a place name and a string map for
 * fields outside these.
 */
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.MiGeocode
{
  /// <summary>One address sent to the geocode service (GeocodeAddin.GeocodeRequest).</summary>
  public interface IGeocodeRequest
  {
    string AddressLine1 { get; set; }
    string AddressLine2 { get; set; }
    string CountrySubdivision { get; set; }
    string CountrySecondarySubdivision { get; set; }
    string Municipality { get; set; }
    string MunicipalitySubdivision { get; set; }
    string PostalCode { get; set; }
    string Country { get; set; }
    string SecondaryPostalCode { get; set; }
    string PlaceName { get; set; }
    Dictionary<string, string> CustomFields { get; set; }
  }
}
