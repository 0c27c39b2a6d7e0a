/*
 * Holds the options passed with a geocode call and implements IGeocodeConstraints. These cover
 * match-strictness flags, fallback switches, candidate and range limits, corner and street offsets
 * with unit strings, and integer codes for dictionary usage and geocode type. The constructor sets
 * the defaults, and every other member is a plain auto-property that callers may set in any order.
 * Nested enums name the integer codes and the units of measure.
 */
using TeltaTro.MelsaNex.MiGeocode;
using System.Collections.Generic;

namespace GeocodeAddin
{
    public sealed class GeocodeConstriants: IGeocodeConstraints
    {
        /// <summary>
        /// Named values 0 to 4 for the integer DictionaryUsage property, which must be cast.
        /// Nothing in this class keeps that property within this range.
        /// </summary>
        public enum DictionaryUsageEnum
        {
            AD_AND_UD = 0, AD_ONLY = 1, PREFER_AD = 2, PREFER_UD = 3, UD_ONLY = 4
        }

        /// <summary>
        /// Named values 0 to 6 for the integer GeocodeType property. As with DictionaryUsage, the
        /// property stores a plain int.
        /// </summary>
        public enum GeocodeTypeEnum
        {
            MATCH_ADDRESS = 0, MATCH_POSTCODE = 1, MATCH_POI = 2, MATCH_CITIES = 3, MATCH_GEOGRAPHIC = 4, MATCH_STANDARDIZE_ONLY = 5, MATCH_BROWSE = 6
        }

        public bool CloseMatchesOnly { get; set; }
        public bool MustMatchAddressNumber { get; set; }
        public bool MustMatchMainAddress { get; set; }
        public bool MustMatchCountrySubdivision { get; set; }
        public bool MustMatchCountrySecondarySubdivision { get; set; }
        public bool MustMatchMunicipality { get; set; }
        public bool MustMatchMunicipalitySubdivision { get; set; }
        public bool MustMatchCountry { get; set; }
        public bool MustMatchPostalCode { get; set; }
        public bool MustMatchInput { get; set; }
        public bool FallbackToPostal { get; set; }
        public bool FallbackToGeographic { get; set; }
        public bool UseCASSRules { get; set; }
        public bool MixedCase { get; set; }
        public int MaxCandidates { get; set; }
        public int MaxRanges { get; set; }
        public int MaxRangeUnits { get; set; }
        /// <summary>
        /// Each offset is paired with a free-form unit string rather than a Miunit value.
        /// </summary>
        public double OffsetFromCorner { get; set; }
        public string OffsetFromCornerUnit { get; set; }
        public double OffsetFromStreet { get; set; }
        public string OffsetFromStreetUnit { get; set; }
        public int DictionaryUsage { get; set; }
        public int GeocodeType { get; set; }
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns a dictionary.
        /// </summary>
        public Dictionary<string, string> LocalConstraints { get; set; }

        public string MatchMode { get; set; }

        public const string FOOT_UNIT = "ft";

        // set defaults
        public GeocodeConstriants()
        {
            // MixedCase is the only flag turned on. Every other bool keeps its default of false,
            // so no MustMatch requirement, fallback or CASS rule applies unless set.
            MixedCase = true;
            // One candidate is returned by default, and range limits start at zero.
            MaxCandidates = 1;
            MaxRanges = 0;
            MaxRangeUnits = 0;
            // Both offsets start at 25 in the "ft" unit from FOOT_UNIT.
            OffsetFromCorner = 25;
            OffsetFromCornerUnit = FOOT_UNIT;
            OffsetFromStreet = 25;
            OffsetFromStreetUnit = FOOT_UNIT;
        }

        /// <summary>
        /// This enum is stored as a short so that UNIT_UNDEFINED can be -1.
        /// </summary>
        public enum Miunit: short
        {
            UNIT_UNDEFINED = -1, // Undefined or error
            UNIT_MILE = 0, // Miles
            UNIT_KM = 1, // Kilometres
            UNIT_INCH = 2, // Inches
            UNIT_FOOT = 3, // Feet
            UNIT_YARD = 4, // Yards
            UNIT_MM = 5, // Millimetres
            UNIT_CM = 6, // Centimetres
            UNIT_M = 7, // Metres
            UNIT_SURVEY_FOOT = 8, // Survey feet
            UNIT_NAUTICAL_MILE = 9, // Nautical miles
            UNIT_TWIP = 10, // Twips
            UNIT_POINT = 11, // Points (72nd inch)
            UNIT_PICA = 12, // Picas (12 points)
            UNIT_DEGREE = 13, // Degrees
            UNIT_SQ_MILE = 14, // Square miles
            UNIT_SQ_KM = 15, // Square kilometres
            UNIT_SQ_INCH = 16, // Square inches
            UNIT_SQ_FOOT = 17, // Square feet
            UNIT_SQ_YARD = 18, // Square yards
            UNIT_SQ_MM = 19, // Square millimetres
            UNIT_SQ_CM = 20, // Square centimetres
            UNIT_SQ_M = 21, // Square metres
            UNIT_SQ_SURVEY_FOOT = 22, // Square survey feet
            UNIT_SQ_NAUTICAL_MILE = 23, // Square nautical miles
            UNIT_SQ_TWIP = 24, // Square twips
            UNIT_SQ_POINT = 25, // Square points
            UNIT_SQ_PICA = 26, // Square picas
            UNIT_SQ_DEGREE = 27, // Square degrees
            UNIT_ACRE = 28, // Acres
            UNIT_HECTARE = 29, // Hectares
            UNIT_LINK = 30, // Links
            UNIT_CHAIN = 31, // Chains
            UNIT_ROD = 32, // Rods
            UNIT_SQ_LINK = 33, // Square links
            UNIT_SQ_CHAIN = 34, // Square chains
            UNIT_SQ_ROD = 35, // Square rods
            UNIT_PERCH = 36, // Perches
            UNIT_ROOD = 37, // Roods
            /// <summary>
            /// This is not a unit. Real units run from 0 through 37, which makes 38 values, so this
            /// is one past the last.
            /// </summary>
            NUMBER_UNITS = 38
        }
    }
}
