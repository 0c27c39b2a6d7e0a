/*
 * Round-trips a metadata record through its XML form: values are set, written with WriteXML,
 * loaded into an XmlDocument and read back with ReadXML under the two namespace prefixes the
 * provider uses. One test checks where key values sit in the written XML by XPath. Another feeds
 * hand-written XML with bad values to Validate, which returns one message per problem in a fixed
 * order.
 */
using System;
using System.Xml;
using MimdSchemaProvider;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MimdSchema as the catalogue browser uses it to create a record (WriteXML) and the MIMD
    /// provider to edit one (ReadXML, with the provider's namespace prefixes).
    /// </summary>
    public class MimdSchemaTests
    {
        /// <summary>
        /// ReadXML gets a manager with the mimd and gco prefixes, as the provider passes them;
        /// XPath matches by namespace URI, so the document may use other prefixes.
        /// </summary>
        private static MimdSchema Read(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(document.NameTable);
            nsMgr.AddNamespace("mimd", "http://www.lanvario.com/teltatro/metadata/1.0");
            nsMgr.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
            MimdSchema schema = new MimdSchema();
            schema.ReadXML(document, nsMgr);
            return schema;
        }

        [Fact]
        public void WrittenRecordReadsBack()
        {
            MimdSchema schema = new MimdSchema();
            schema.Identifier = "7f3c";
            schema.Title = "Roads";
            schema.FilePath = @"\\server\maps\roads.tab";
            schema.TableType = "Native";
            schema.Mappable = true;
            schema.CreatedDateStamp = new DateTime(2010, 2, 15);
            schema.ModifiedDateStamp = new DateTime(2011, 3, 1);
            schema.BoundingBox = new BoundingBox(-10.5m, 40m, 5m, 50.25m);
            schema.CoordinateSystem.Code = "4326";
            schema.CoordinateSystem.CodeSpace = "epsg";
            schema.Keywords.Add("transport");
            schema.Categories.Add("network");

            // The written string goes through the same parse path as a stored record, so every
            // field set above must survive writing and reading.
            MimdSchema read = Read(schema.WriteXML());

            Assert.Equal("7f3c", read.Identifier);
            Assert.Equal("Roads", read.Title);
            Assert.Equal(@"\\server\maps\roads.tab", read.FilePath);
            Assert.Equal("Native", read.TableType);
            Assert.True(read.Mappable);
            Assert.Equal(new DateTime(2010, 2, 15), read.CreatedDateStamp);
            Assert.Equal(new DateTime(2011, 3, 1), read.ModifiedDateStamp);
            Assert.Equal(-10.5m, read.BoundingBox.WestBoundLongitude);
            Assert.Equal(50.25m, read.BoundingBox.NorthBoundLatitude);
            Assert.Equal("4326", read.CoordinateSystem.Code);
            Assert.Equal("epsg", read.CoordinateSystem.CodeSpace);
            Assert.Equal(new[] { "transport" }, read.Keywords);
            Assert.Equal(new[] { "network" }, read.Categories);
            // A fully filled record gives no validation messages; the last test shows what a
            // flawed one gives.
            Assert.Empty(read.Validate());
        }

        [Fact]
        public void ProviderPathsFindTheWrittenValues()
        {
            // The viewer provider reads the id, file path and box edges, and the search semantics
            // the dates, at these paths.
            MimdSchema schema = new MimdSchema();
            schema.Identifier = "id-1";
            schema.FilePath = "roads.tab";
            schema.CreatedDateStamp = new DateTime(2010, 2, 15);
            schema.BoundingBox = new BoundingBox(-10m, 40m, 5m, 50m);
            XmlDocument document = new XmlDocument();
            document.LoadXml(schema.WriteXML());
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(document.NameTable);
            nsMgr.AddNamespace("mimd", "http://www.lanvario.com/teltatro/metadata/1.0");
            nsMgr.AddNamespace("gco", "http://www.isotc211.org/2005/gco");

            Assert.Equal("id-1", document.SelectSingleNode("/mimd:Metadata/mimd:identifier", nsMgr).InnerText);
            Assert.Equal("roads.tab", document.SelectSingleNode("/mimd:Metadata/mimd:filePath", nsMgr).InnerText);
            // A date is written as plain year-month-day inside a gco:Date element, with no time
            // part.
            Assert.Equal("2010-02-15", document.SelectSingleNode("/mimd:Metadata/mimd:createdDateStamp/gco:Date", nsMgr).InnerText);
            // A whole decimal such as -10m is written without a fractional part.
            Assert.Equal("-10", document.SelectSingleNode("/mimd:Metadata/mimd:boundingBox/mimd:westBoundLongitude", nsMgr).InnerText);
        }

        [Fact]
        public void ValidateNamesEveryValueThatCannotBeStored()
        {
            // This XML declares no gco namespace. It has no file path, a table type the schema
            // rejects and a code with no code space. Its box has a west edge of -190 and a south
            // edge of 60, above the north edge of 50.
            MimdSchema schema = Read(
                "<mimd:Metadata xmlns:mimd='http://www.lanvario.com/teltatro/metadata/1.0'>" +
                "<mimd:title>The \"main\" roads</mimd:title><mimd:tableType>Spreadsheet</mimd:tableType>" +
                "<mimd:coordinateSystem><mimd:code>4326</mimd:code></mimd:coordinateSystem>" +
                "<mimd:boundingBox><mimd:westBoundLongitude>-190</mimd:westBoundLongitude><mimd:eastBoundLongitude>5</mimd:eastBoundLongitude>" +
                "<mimd:southBoundLatitude>60</mimd:southBoundLatitude><mimd:northBoundLatitude>50</mimd:northBoundLatitude></mimd:boundingBox>" +
                "</mimd:Metadata>");

            // The messages follow field order, and the title message is lowercase unlike the rest.
            // For the box, only the offending edges are named: east 5 and north 50 pass.
            Assert.Equal(new[]
            {
                "the MIMD title cannot contain double quotation marks (\")",
                "The MIMD file path supplied is not correct.",
                "The MIMD type supplied is not correct.",
                "The MIMD code space supplied is not correct.",
                "The west bound longitude for the bounding box is incorrect.",
                "The south bound latitude for the bounding box is incorrect.",
            }, schema.Validate());
        }
    }
}
