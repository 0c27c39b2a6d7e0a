/*
 * Exposes the matching rules as settable properties: flags for which address parts must match and
 * which fallbacks are allowed, limits on candidates and ranges, corner and street offsets each
 * paired with a unit string, integer codes for dictionary usage and geocode type, a match mode
 * string, and a string-to-string map of local constraints.
 */
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.MiGeocode
{
  /// <summary>The matching rules sent with the addresses (GeocodeAddin.GeocodeConstriants).</summary>
  public interface IGeocodeConstraints
  {
    bool CloseMatchesOnly { get; set; }
    bool MustMatchAddressNumber { get; set; }
    bool MustMatchMainAddress { get; set; }
    bool MustMatchCountrySubdivision { get; set; }
    bool MustMatchCountrySecondarySubdivision { get; set; }
    bool MustMatchMunicipality { get; set; }
    bool MustMatchMunicipalitySubdivision { get; set; }
    bool MustMatchCountry { get; set; }
    bool MustMatchPostalCode { get; set; }
    bool MustMatchInput { get; set; }
    bool FallbackToPostal { get; set; }
    bool FallbackToGeographic { get; set; }
    bool UseCASSRules { get; set; }
    bool MixedCase { get; set; }
    int MaxCandidates { get; set; }
    int MaxRanges { get; set; }
    int MaxRangeUnits { get; set; }
    double OffsetFromCorner { get; set; }
    string OffsetFromCornerUnit { get; set; }
    double OffsetFromStreet { get; set; }
    string OffsetFromStreetUnit { get; set; }
    int DictionaryUsage { get; set; }
    int GeocodeType { get; set; }
    Dictionary<string, string> LocalConstraints { get; set; }
    string MatchMode { get; set; }
  }
}
