namespace GeocodeAddin
{
  /// <summary>
  /// How far a record is geocoded: to the street address, to the postal code only (Basic), or to the best
  /// level the service finds.
  /// </summary>
  public enum GeocodeLevelsEnum
  {
    Address,
    Basic,
    Best
  }
}

namespace GeocodeAddin.Model
{
  /// <summary>The letter case of the text written to the output columns.</summary>
  public enum Cases
  {
    Mixed = 0,
    Upper = 1,
    Lower = 2
  }

  public enum TableActionType
  {
    TableAdded,
    TableRemoved,
    TableUpdated
  }

  /// <summary>Whether the address is read from one column (single line) or from one column per part.</summary>
  public enum AddressStyleOptions
  {
    Singleline,
    Multiline
  }

  public enum RecordsToGeocodeOptions
  {
    AllRecords,
    SelectedRecords
  }

  /// <summary>How closely a candidate must match the input to be accepted.</summary>
  public enum MatchModes
  {
    Exact,
    Close,
    Relaxed
  }

  /// <summary>Address to location (Geocode) or location to address (ReverseGeocode).</summary>
  public enum GeocodeModesEnum
  {
    Geocode,
    ReverseGeocode
  }
}
