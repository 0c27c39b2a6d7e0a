// Stand-in for the engine's coordinate systems (TeltaTro.Geometry): a coordinate system is
// kept as the text it was made from (an SRS name such as "EPSG:4326" or a MapBasic CoordSys
// clause); the factory keeps the EPSG, SRID and CRS code registrations of a session. There is
// no projection engine behind it.
using System;
using System.Collections.Generic;

namespace TeltaTro.Geometry
{
    public class CoordSys
    {
        internal CoordSys(string text)
        {
            Text = text;
        }

        /// <summary>The SRS name or MapBasic clause this coordinate system was made from.</summary>
        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            CoordSys other = obj as CoordSys;
            return other != null && string.Equals(Text, other.Text, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Text.ToUpperInvariant().GetHashCode();
        }
    }

    public class CoordSysFactory
    {
        private static readonly string[] _codeSpaces = { "EPSG", "SRID", "CRS", "TELTATRO" };
        private readonly Dictionary<int, CoordSys> _epsg = new Dictionary<int, CoordSys>();
        private readonly Dictionary<int, CoordSys> _srid = new Dictionary<int, CoordSys>();
        private readonly Dictionary<int, CoordSys> _crs = new Dictionary<int, CoordSys>();

        /// <summary>
        /// Makes a coordinate system from "codeSpace:code". A code registered for the EPSG, SRID
        /// or CRS code space gives the registered coordinate system.
        /// </summary>
        public CoordSys CreateCoordSys(string srsName)
        {
            if (string.IsNullOrWhiteSpace(srsName))
                throw new ArgumentException("No coordinate system name given.", "srsName");
            int colon = srsName.IndexOf(':');
            if (colon <= 0 || colon == srsName.Length - 1)
                throw new ArgumentException(string.Format("'{0}' is not of the form codeSpace:code.", srsName), "srsName");
            string space = srsName.Substring(0, colon).Trim().ToUpperInvariant();
            string code = srsName.Substring(colon + 1).Trim();
            if (Array.IndexOf(_codeSpaces, space) < 0)
                throw new ArgumentException(string.Format("Unknown code space '{0}'.", space), "srsName");
            int number;
            if (int.TryParse(code, out number))
            {
                CoordSys registered;
                Dictionary<int, CoordSys> table = space == "EPSG" ? _epsg : space == "SRID" ? _srid : space == "CRS" ? _crs : null;
                if (table != null && table.TryGetValue(number, out registered))
                    return registered;
            }
            return new CoordSys(space + ":" + code);
        }

        /// <summary>Makes a coordinate system from a MapBasic "CoordSys ..." clause.</summary>
        public CoordSys CreateFromMapBasicString(string mapBasicString)
        {
            if (mapBasicString == null || !mapBasicString.TrimStart().StartsWith("CoordSys ", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(string.Format("'{0}' is not a MapBasic CoordSys clause.", mapBasicString), "mapBasicString");
            return new CoordSys(mapBasicString.Trim());
        }

        public void RegisterEPSGCode(int code, CoordSys coordSys)
        {
            _epsg[code] = coordSys;
        }

        public void RegisterSRIDCode(int code, CoordSys coordSys)
        {
            _srid[code] = coordSys;
        }

        public void RegisterCRSCode(int code, CoordSys coordSys)
        {
            _crs[code] = coordSys;
        }

        public void Clear()
        {
            _epsg.Clear();
            _srid.Clear();
            _crs.Clear();
        }
    }
}
