/*
 * Supplies the fixed list of geocode levels offered for selection. Each level pairs a
 * GeocodeLevelsEnum id with a caption and tooltip from the resources. GeoCodeLevelsProvider builds
 * one shared collection when its static field initializes, then hands out that same instance or
 * looks up a caption by id.
 */
using TeltaTro.Types;
using System.Collections.ObjectModel;
using System.Linq;

namespace GeocodeAddin
{
    public class GeocodeLevelCollection : ObservableCollection<GeocodeLevel>
    {
        public GeocodeLevelCollection()
        {
            // Items are added in the order Address, Basic, Best, which is the order the collection
            // enumerates.
            this.Add(new GeocodeLevel(GeocodeLevelsEnum.Address, Properties.Resources.GeoCodeLevel_Street,
                Properties.Resources.GeoCodeLevel_StreetToolTip){ });
            this.Add(new GeocodeLevel(GeocodeLevelsEnum.Basic, Properties.Resources.GeoCodeLevel_Postal,
                Properties.Resources.GeoCodeLevel_PostalToolTip));
            this.Add(new GeocodeLevel(GeocodeLevelsEnum.Best, Properties.Resources.GeoCodeLevel_Best,
                Properties.Resources.GeoCodeLevel_BestToolTip));
        }
    }

    public class GeocodeLevel
    {
        public GeocodeLevel(GeocodeLevelsEnum id, string caption, string description)
        {
            Id = id;
            Caption = caption;
            Description = description;
        }

        public GeocodeLevelsEnum Id { get; private set; }
        public string Caption { get; private set; }
        public string Description { get; private set; }
    }
    
    public static class GeoCodeLevelsProvider
    {
        private static GeocodeLevelCollection _geoCodeLevels = new GeocodeLevelCollection();
        public static GeocodeLevelCollection GetLevels()
        {
           return _geoCodeLevels;
        }

        public static string GetCaption(GeocodeLevelsEnum id)
        {
            var geoCodeLevel = _geoCodeLevels.FirstOrDefault(x => x.Id == id);

            // This returns null when no level has the id, because FirstOrDefault yields null for a
            // class type.
            return geoCodeLevel?.Caption;
        }
    }
}
