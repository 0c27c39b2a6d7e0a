/*
 * Holds one MIMD metadata record and moves it between XML and values. ReadXML lays the values
 * found in a document over the current ones, WriteXML builds a fresh document, and Validate
 * returns one message for each broken rule. Dates are written as gco:Date children and all other
 * elements in the mimd namespace. BoundingBox adds decimal edge properties over the double corners
 * of the OWS box, and CoordinateSystem pairs a code with its code space.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Xml;

namespace MimdSchemaProvider
{
    /// <summary>
    /// A MIMD metadata record (root mimd:Metadata) as values: read from and written to XML, edited
    /// by MimdEditFull and filled from a table by the catalogue browser.
    /// </summary>
    public class MimdSchema
    {
        /// <summary>
        /// WriteXML puts every element except the dates into this namespace; the nsMgr given to
        /// ReadXML is expected to bind mimd to it.
        /// </summary>
        public const string MimdNamespace = "http://www.lanvario.com/teltatro/metadata/1.0";
        public const string GcoNamespace = "http://www.isotc211.org/2005/gco";
        /// <summary>
        /// Dates are stored without a time, so the time of day does not survive WriteXML followed
        /// by ReadXML.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// The table types a record may name; each has a MIMD_TABLETYPES_* caption.
        /// </summary>
        public static readonly string[] TableTypes =
        {
            "Native", "ResultSet", "View", "Raster", "Wms", "Wfs", "Fme", "Access", "AdoNet", "Ascii", "DBase",
            "Drilldown", "Extensive", "Grid", "MemTable", "Seamless", "Server", "Shapefile", "TileServer"
        };

        public MimdSchema()
        {
            // CoordinateSystem and both lists start non-null so ReadXML can fill them in place;
            // the lists have private setters and are only ever changed in place.
            CoordinateSystem = new CoordinateSystem();
            Keywords = new ObservableCollection<string>();
            Categories = new ObservableCollection<string>();
        }

        public string Identifier { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>The path of the table the record describes.</summary>
        public string FilePath { get; set; }

        /// <summary>One of <see cref="TableTypes"/>.</summary>
        public string TableType { get; set; }

        public bool Mappable { get; set; }

        /// <summary>
        /// default(DateTime) counts as unset, and WriteXML then leaves the date out.
        /// </summary>
        public DateTime CreatedDateStamp { get; set; }

        public DateTime ModifiedDateStamp { get; set; }

        /// <summary>The table's extent in WGS 84, or null.</summary>
        public BoundingBox BoundingBox { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public ObservableCollection<string> Keywords { get; private set; }

        public ObservableCollection<string> Categories { get; private set; }

        public string ThumbnailPath { get; set; }

        /// <summary>
        /// Fills the values from a mimd:Metadata document; nsMgr binds the "mimd" prefix. Elements
        /// the record lacks leave their values as they are.
        /// </summary>
        public void ReadXML(XmlDocument document, XmlNamespaceManager nsMgr)
        {
            // The root is used as it is; its name is not checked.
            XmlElement root = document.DocumentElement;

            // Each text value is trimmed; a missing element keeps the current value, while an
            // empty element gives an empty string.
            Identifier = ReadText(root, "mimd:identifier", nsMgr, Identifier);
            Title = ReadText(root, "mimd:title", nsMgr, Title);
            Description = ReadText(root, "mimd:description", nsMgr, Description);
            FilePath = ReadText(root, "mimd:filePath", nsMgr, FilePath);
            TableType = ReadText(root, "mimd:tableType", nsMgr, TableType);
            ThumbnailPath = ReadText(root, "mimd:thumbnail", nsMgr, ThumbnailPath);

            // Read with null as fallback so a missing element leaves Mappable unchanged; "true" in
            // any case or "1" gives true and any other text false, so "yes" gives false.
            string mappable = ReadText(root, "mimd:mappable", nsMgr, null);
            if (mappable != null)
            {
                Mappable = string.Compare(mappable, "true", StringComparison.OrdinalIgnoreCase) == 0 || mappable == "1";
            }

            CreatedDateStamp = ReadDate(root, "mimd:createdDateStamp/*", nsMgr, CreatedDateStamp);
            ModifiedDateStamp = ReadDate(root, "mimd:modifiedDateStamp/*", nsMgr, ModifiedDateStamp);

            XmlNode crs = root.SelectSingleNode("mimd:coordinateSystem", nsMgr);
            // Unlike the top-level values, a present coordinateSystem element sets a missing code
            // or code space to null instead of keeping the old one.
            if (crs != null)
            {
                CoordinateSystem.Code = ReadText(crs, "mimd:code", nsMgr, null);
                CoordinateSystem.CodeSpace = ReadText(crs, "mimd:codeSpace", nsMgr, null);
            }

            XmlNode box = root.SelectSingleNode("mimd:boundingBox", nsMgr);
            // A new box replaces any earlier one and a missing edge becomes 0, so a box holding
            // only westBoundLongitude -10 reads as west -10 with the other three edges 0; a
            // malformed number throws from decimal.Parse.
            if (box != null)
            {
                BoundingBox = new BoundingBox(
                    ReadDecimal(box, "mimd:westBoundLongitude", nsMgr),
                    ReadDecimal(box, "mimd:southBoundLatitude", nsMgr),
                    ReadDecimal(box, "mimd:eastBoundLongitude", nsMgr),
                    ReadDecimal(box, "mimd:northBoundLatitude", nsMgr));
            }

            // Lists are replaced only when at least one item is present, so a document without
            // keywords keeps the current ones.
            ReadList(root, "mimd:keywords/mimd:keyword", nsMgr, Keywords);
            ReadList(root, "mimd:categories/mimd:category", nsMgr, Categories);
        }

        /// <summary>
        /// Writes the values as a mimd:Metadata record; empty values are left out.
        /// </summary>
        public string WriteXML()
        {
            XmlDocument document = new XmlDocument();
            // The gco declaration goes on the root so every gco:Date below shares it.
            XmlElement root = document.CreateElement("mimd", "Metadata", MimdNamespace);
            root.SetAttribute("xmlns:gco", GcoNamespace);
            document.AppendChild(root);

            AddText(root, "identifier", Identifier);
            AddText(root, "title", Title);
            AddText(root, "description", Description);
            AddText(root, "filePath", FilePath);
            AddText(root, "tableType", TableType);
            // Mappable is always written because its text is never empty.
            AddText(root, "mappable", Mappable ? "true" : "false");
            AddDate(root, "createdDateStamp", CreatedDateStamp);
            AddDate(root, "modifiedDateStamp", ModifiedDateStamp);

            // The coordinateSystem element appears when either part is set; a missing part is then
            // left out.
            if (CoordinateSystem != null && (!string.IsNullOrEmpty(CoordinateSystem.Code) || !string.IsNullOrEmpty(CoordinateSystem.CodeSpace)))
            {
                XmlElement crs = AddElement(root, "coordinateSystem");
                AddText(crs, "code", CoordinateSystem.Code);
                AddText(crs, "codeSpace", CoordinateSystem.CodeSpace);
            }

            if (BoundingBox != null)
            {
                XmlElement box = AddElement(root, "boundingBox");
                // Edges use invariant culture so the decimal point is the same in every locale;
                // they are written west, east, south, north, and ReadXML finds them by name, so
                // the order does not matter on reading.
                AddText(box, "westBoundLongitude", BoundingBox.WestBoundLongitude.ToString(CultureInfo.InvariantCulture));
                AddText(box, "eastBoundLongitude", BoundingBox.EastBoundLongitude.ToString(CultureInfo.InvariantCulture));
                AddText(box, "southBoundLatitude", BoundingBox.SouthBoundLatitude.ToString(CultureInfo.InvariantCulture));
                AddText(box, "northBoundLatitude", BoundingBox.NorthBoundLatitude.ToString(CultureInfo.InvariantCulture));
            }

            // An empty list writes no wrapper element, and empty items inside a list are skipped.
            AddList(root, "keywords", "keyword", Keywords);
            AddList(root, "categories", "category", Categories);
            AddText(root, "thumbnail", ThumbnailPath);

            // The document has no XML declaration node, so the string starts with the
            // mimd:Metadata element.
            return document.OuterXml;
        }

        /// <summary>
        /// The messages for every value that cannot be stored; empty when the record is valid.
        /// </summary>
        public List<string> Validate()
        {
            // Every check runs, so one call can return several messages.
            List<string> errors = new List<string>();
            // A double quote anywhere in the title or description is rejected; null passes.
            if (Title != null && Title.Contains("\""))
            {
                errors.Add(Properties.Resources.MIMD_TITLEINVALID);
            }
            if (Description != null && Description.Contains("\""))
            {
                errors.Add(Properties.Resources.MIMD_DESCRIPTIONINVALID);
            }
            // FilePath is the only required value.
            if (string.IsNullOrEmpty(FilePath))
            {
                errors.Add(Properties.Resources.MIMD_FILEPATHINVALID);
            }
            // TableType may be empty; otherwise it must match a TableTypes entry ignoring case, so
            // "wms" passes and "Csv" does not.
            if (!string.IsNullOrEmpty(TableType) && Array.FindIndex(TableTypes, t => string.Compare(t, TableType, StringComparison.OrdinalIgnoreCase) == 0) < 0)
            {
                errors.Add(Properties.Resources.MIMD_TABLETYPEINVALID);
            }
            if (CoordinateSystem != null)
            {
                // A code and its code space go together.
                if (string.IsNullOrEmpty(CoordinateSystem.Code) && !string.IsNullOrEmpty(CoordinateSystem.CodeSpace))
                {
                    errors.Add(Properties.Resources.MIMD_CODEINVALID);
                }
                if (!string.IsNullOrEmpty(CoordinateSystem.Code) && string.IsNullOrEmpty(CoordinateSystem.CodeSpace))
                {
                    errors.Add(Properties.Resources.MIMD_CODESPACEINVALID);
                }
            }
            if (BoundingBox != null)
            {
                // Longitudes must lie in -180..180 and latitudes in -90..90, bounds included; no
                // rule ties west to east.
                if (BoundingBox.WestBoundLongitude < -180 || BoundingBox.WestBoundLongitude > 180)
                {
                    errors.Add(Properties.Resources.MIMD_WESTLONGITUDEINVALID);
                }
                if (BoundingBox.EastBoundLongitude < -180 || BoundingBox.EastBoundLongitude > 180)
                {
                    errors.Add(Properties.Resources.MIMD_EASTLONGITUDEINVALID);
                }
                // South above north is reported only under the south message, so south 10 with
                // north 5 adds just MIMD_SOUTHLATITUDEINVALID.
                if (BoundingBox.SouthBoundLatitude < -90 || BoundingBox.SouthBoundLatitude > 90 || BoundingBox.SouthBoundLatitude > BoundingBox.NorthBoundLatitude)
                {
                    errors.Add(Properties.Resources.MIMD_SOUTHLATITUDEINVALID);
                }
                if (BoundingBox.NorthBoundLatitude < -90 || BoundingBox.NorthBoundLatitude > 90)
                {
                    errors.Add(Properties.Resources.MIMD_NORTHLATITUDEINVALID);
                }
            }
            return errors;
        }

        private static string ReadText(XmlNode parent, string xpath, XmlNamespaceManager nsMgr, string current)
        {
            XmlNode node = parent.SelectSingleNode(xpath, nsMgr);
            return node == null ? current : node.InnerText.Trim();
        }

        private static DateTime ReadDate(XmlNode parent, string xpath, XmlNamespaceManager nsMgr, DateTime current)
        {
            XmlNode node = parent.SelectSingleNode(xpath, nsMgr);
            DateTime value;
            // Parsing uses invariant culture and fails quietly, giving back the current value.
            if (node != null && DateTime.TryParse(node.InnerText.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return current;
        }

        private static decimal ReadDecimal(XmlNode parent, string xpath, XmlNamespaceManager nsMgr)
        {
            XmlNode node = parent.SelectSingleNode(xpath, nsMgr);
            if (node == null)
            {
                return 0;
            }
            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
            // separators.
            return decimal.Parse(node.InnerText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static void ReadList(XmlNode parent, string xpath, XmlNamespaceManager nsMgr, ICollection<string> list)
        {
            XmlNodeList nodes = parent.SelectNodes(xpath, nsMgr);
            if (nodes.Count == 0)
            {
                return;
            }
            // The old items are cleared before the new ones are added, which raises a reset and
            // then one add per item on an observable collection.
            list.Clear();
            foreach (XmlNode node in nodes)
            {
                list.Add(node.InnerText.Trim());
            }
        }

        private static XmlElement AddElement(XmlElement parent, string name)
        {
            // Every element made here uses the mimd prefix and namespace; only gco:Date is created
            // elsewhere.
            XmlElement element = parent.OwnerDocument.CreateElement("mimd", name, MimdNamespace);
            parent.AppendChild(element);
            return element;
        }

        private static void AddText(XmlElement parent, string name, string value)
        {
            // Null and empty values add no element; whitespace-only text is written as it is.
            if (!string.IsNullOrEmpty(value))
            {
                AddElement(parent, name).InnerText = value;
            }
        }

        private static void AddDate(XmlElement parent, string name, DateTime value)
        {
            // An unset date writes no stamp element at all.
            if (value != default(DateTime))
            {
                XmlElement date = parent.OwnerDocument.CreateElement("gco", "Date", GcoNamespace);
                date.InnerText = value.ToString(DateFormat, CultureInfo.InvariantCulture);
                AddElement(parent, name).AppendChild(date);
            }
        }

        private static void AddList(XmlElement parent, string listName, string itemName, ICollection<string> items)
        {
            if (items != null && items.Count > 0)
            {
                XmlElement list = AddElement(parent, listName);
                foreach (string item in items)
                {
                    AddText(list, itemName, item);
                }
            }
        }
    }

    /// <summary>
    /// A record's extent in WGS 84 degrees: an OWS box whose edges MIMD stores as decimals. The
    /// viewer provider builds it from doubles, the catalogue browser from decimals.
    /// </summary>
    public class BoundingBox : LANVARIO.Ogc.Ows.BoundingBox
    {
        /// <summary>
        /// Arguments come in west, south, east, north order, the same order the base constructor
        /// takes.
        /// </summary>
        public BoundingBox(double westBoundLongitude, double southBoundLatitude, double eastBoundLongitude, double northBoundLatitude)
            : base(westBoundLongitude, southBoundLatitude, eastBoundLongitude, northBoundLatitude)
        {
        }

        /// <summary>
        /// Decimals are converted to double for storage, so values with more digits than a double
        /// holds are rounded.
        /// </summary>
        public BoundingBox(decimal westBoundLongitude, decimal southBoundLatitude, decimal eastBoundLongitude, decimal northBoundLatitude)
            : base((double)westBoundLongitude, (double)southBoundLatitude, (double)eastBoundLongitude, (double)northBoundLatitude)
        {
        }

        /// <summary>
        /// West and south are the X and Y of the lower corner, east and north the X and Y of the
        /// upper corner; each setter replaces its corner with a new Point that keeps the other
        /// coordinate, and reading a NaN or infinite corner as decimal throws OverflowException.
        /// </summary>
        public decimal WestBoundLongitude
        {
            get { return (decimal)LowerCornerXY.X; }
            set { LowerCornerXY = new Point((double)value, LowerCornerXY.Y); }
        }

        public decimal SouthBoundLatitude
        {
            get { return (decimal)LowerCornerXY.Y; }
            set { LowerCornerXY = new Point(LowerCornerXY.X, (double)value); }
        }

        public decimal EastBoundLongitude
        {
            get { return (decimal)UpperCornerXY.X; }
            set { UpperCornerXY = new Point((double)value, UpperCornerXY.Y); }
        }

        public decimal NorthBoundLatitude
        {
            get { return (decimal)UpperCornerXY.Y; }
            set { UpperCornerXY = new Point(UpperCornerXY.X, (double)value); }
        }
    }

    /// <summary>
    /// A coordinate system as a code in a code space, such as 4326 in "epsg".
    /// </summary>
    public class CoordinateSystem
    {
        public string Code { get; set; }

        public string CodeSpace { get; set; }
    }
}
