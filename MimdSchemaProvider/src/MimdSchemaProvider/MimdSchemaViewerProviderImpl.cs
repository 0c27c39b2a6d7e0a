using System;
using System.Xml;
using System.Windows.Data;

using SchemaProviderDefinitions;
using SchemaProviderCommon;
using LANVARIO.Ogc.Ows;
using System.Globalization;


namespace MimdSchemaProvider
{
	/// <summary>
	/// Builds read-only views and an editor for records whose root is Metadata in the MIMD
	/// namespace; every other record yields null so other providers can try it.
	/// </summary>
	class MimdSchemaViewerProviderImpl : ISchemaViewerProvider
	{
		/// <summary>
		/// This URI is both the XML namespace matched on the root and the OutputSchema tag that
		/// GetEditorForRecord and CanEditMetadataRecord compare against, so changing it affects all
		/// three.
		/// </summary>
		private const string MIMD_OUTPUT_SCHEMA = "http://www.lanvario.com/teltatro/metadata/1.0";
		private const string MIMD_SCHEMA_NS = MIMD_OUTPUT_SCHEMA;

		/// <summary>
		/// This takes an XML record and returns an IRecordViewer containing a UserControl that displays that record.
		/// </summary>
		/// <param name="xmlRecord">The XML record to be displayed.</param>
		/// <param name="ISchemaInfo">The ISchemaInfo structure for the schema containing the xmlRecord.</param>
		public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo)
		{
			SchemaViewer SV = new SchemaViewer();

			SV.RawValue = xmlRecord;
			SV.ViewName = viewName;

			XmlDocument XmlDoc = new XmlDocument();

			bool isMimd = false;

			try
			{
				// A record that is not well-formed XML is not an error here; it simply isn't ours.
				XmlDoc.LoadXml(xmlRecord);
			}
			catch (XmlException /*XmlE*/)
			{
				// Record not XML; return null.
				return null;
			}

			// Does the record declare our namespace?  (If not, we can't process it.)
			if ((String.IsNullOrEmpty(XmlDoc.DocumentElement.GetPrefixOfNamespace(MIMD_SCHEMA_NS))) &&
					(XmlDoc.DocumentElement.NamespaceURI != MIMD_SCHEMA_NS))
			{
				// The record passes if the root either is in the MIMD namespace or declares a
				// prefix for it.
				return null;
			}

			// The local name (i.e., the element name, without prefix) should be Metadata.
			//
			if (XmlDoc.DocumentElement.LocalName == "Metadata")
			{
				// The flag only becomes true inside this branch, so a root in the right namespace
				// but with another local name still returns null.
				isMimd = true;

				XmlDataProvider dataProvider = new XmlDataProvider();
				XmlNamespaceManager nsMgr = new XmlNamespaceManager(XmlDoc.NameTable);
				
				// These prefixes are what the view bindings and the XPath queries below resolve
				// through the data provider.
				nsMgr.AddNamespace("mimd", MIMD_SCHEMA_NS);
				nsMgr.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
				nsMgr.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
				nsMgr.AddNamespace("gml", "http://www.opengis.net/gml");
				nsMgr.AddNamespace("gts", "http://www.isotc211.org/2005/gts");
				nsMgr.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
				nsMgr.AddNamespace("geonet", "http://www.fao.org/geonetwork");
				nsMgr.AddNamespace("ows", "http://www.opengis.net/ows");
				nsMgr.AddNamespace("ogc", "http://www.opengis.net/ogc");
				
				

				dataProvider.XmlNamespaceManager = nsMgr;
				dataProvider.Document = XmlDoc;

				// An unrecognised view name leaves UserControl null, and no DataContext is
				// assigned.
				if (viewName == "full")
				{
					SV.UserControl = new MimdFull();
				}
				else if (viewName == "summary")
				{
					SV.UserControl = new MimdSummary();
				}
				else if (viewName == "brief")
				{
					SV.UserControl = new MimdBrief();
				}

				if (SV.UserControl != null)
					SV.UserControl.DataContext = dataProvider;

				// Set ID
				XmlNode idNode = XmlDoc.DocumentElement.SelectSingleNode("/mimd:Metadata/mimd:identifier", nsMgr);
				// A missing identifier leaves ID unset rather than failing the view.
				if (idNode != null)
					SV.ID = idNode.InnerText.Trim();

				// Set Output schema
				SV.OutputSchema = MIMD_OUTPUT_SCHEMA;

				// Set Distribution Option
				idNode = XmlDoc.DocumentElement.SelectSingleNode("/mimd:Metadata/mimd:filePath", nsMgr);

				if (idNode != null)
				{
					// The trimmed file path becomes the sole distribution option, labelled with
					// the localised local-table caption.
					SV.DistributionOptionsInternal.Add(new DistributionInfo(
							idNode.InnerText.Trim(),
							Properties.Resources.MIMD_LOCALTABLE,
							null,
							null));
				}

				// Set Bounding Box
				idNode = XmlDoc.DocumentElement.SelectSingleNode("/mimd:Metadata/mimd:boundingBox", nsMgr);
				if (idNode != null)
				{
					XmlElement boundingBoxElement = idNode as XmlElement;
					if (boundingBoxElement != null)
					{
						string mimdNamespaceString =
								nsMgr.LookupNamespace("mimd");

						XmlElement westLongtitudeElement =
								boundingBoxElement["westBoundLongitude", mimdNamespaceString];
						XmlElement eastLongtitudeElement =
								boundingBoxElement["eastBoundLongitude", mimdNamespaceString];
						XmlElement northLatitudeElement =
								boundingBoxElement["northBoundLatitude", mimdNamespaceString];
						XmlElement southLatitudeElement =
								boundingBoxElement["southBoundLatitude", mimdNamespaceString];

						// All four edges must be present; a partial box leaves BoundingBox unset.
						if ((westLongtitudeElement != null) &&
								(eastLongtitudeElement != null) &&
								(northLatitudeElement != null) &&
								(southLatitudeElement != null))
						{
							try
							{
								// Invariant culture keeps "12.5" parsing the same under locales
								// that use a comma decimal separator.
								double west = Double.Parse(westLongtitudeElement.InnerText, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
								double east = Double.Parse(eastLongtitudeElement.InnerText, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
								double north = Double.Parse(northLatitudeElement.InnerText, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
								double south = Double.Parse(southLatitudeElement.InnerText, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
								// The constructor takes west, south, east, north, so the box for
								// west -10, east 5, south 40, north 50 is (-10, 40, 5, 50).
								SV.BoundingBox = new BoundingBox(west, south, east, north);
							}
							catch (Exception /*e*/)
							{
							}

						}
					}
				}
			}

			if (isMimd == false)
			{
				return null;
			}

			return SV;
		}



		/// <summary>
		/// Rejects by OutputSchema first, then re-parses RawValue with the same namespace and root
		/// checks as the viewer.
		/// </summary>
		public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
		{
			// First determine if the record handed to us mightbe acceptable
			if (inputRecord.OutputSchema != MIMD_OUTPUT_SCHEMA)
			{
				// The record we were given is not one that we support.
				//
				// Return null.
				return null;
			}
			

			SchemaViewer SV = new SchemaViewer();

			SV.RawValue = inputRecord.RawValue;
			SV.ViewName = "edit";
			SV.OutputSchema = inputRecord.OutputSchema;
			SV.BoundingBox = inputRecord.BoundingBox;
			SV.CatalogServer = inputRecord.CatalogServer;

			
			XmlDocument XmlDoc = new XmlDocument();
			try
			{
				XmlDoc.LoadXml(inputRecord.RawValue);
			}
			catch (XmlException)
			{
				// Record not XML; return null.
				return null;
			}

			// Does the record declare our namespace?  (If not, we can't process it.)
			if ((String.IsNullOrEmpty(XmlDoc.DocumentElement.GetPrefixOfNamespace(MIMD_SCHEMA_NS))) &&
					(XmlDoc.DocumentElement.NamespaceURI != MIMD_SCHEMA_NS))
			{
				return null;
			}

			
			if (XmlDoc.DocumentElement.LocalName == "Metadata")
			{
				SV.OutputSchema = inputRecord.OutputSchema;

				XmlNamespaceManager nsMgr = new XmlNamespaceManager(XmlDoc.NameTable);
				
				nsMgr.AddNamespace("mimd", MIMD_SCHEMA_NS);
				nsMgr.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
				nsMgr.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
				nsMgr.AddNamespace("gml", "http://www.opengis.net/gml");
				nsMgr.AddNamespace("gts", "http://www.isotc211.org/2005/gts");
				nsMgr.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
				nsMgr.AddNamespace("geonet", "http://www.fao.org/geonetwork");
				nsMgr.AddNamespace("ows", "http://www.opengis.net/ows");
				nsMgr.AddNamespace("ogc", "http://www.opengis.net/ogc");
				

				XmlNode idNode = XmlDoc.DocumentElement.SelectSingleNode("/mimd:Metadata/mimd:identifier", nsMgr);
				if (idNode != null)
				{
					// Unlike the viewer, the editor keeps the identifier untrimmed.
					SV.ID = idNode.InnerText;
				}

				XmlDataProvider dataProvider = new XmlDataProvider();
				dataProvider.XmlNamespaceManager = nsMgr;
				dataProvider.Document = XmlDoc;

				// We don't need to set our DataContext here, since these editor controls
				// are self-sufficient.
				SV.UserControl = new MimdEditFull();

				// The editor reads its data from the MimdSchema placed in Tag, not from a
				// DataContext.
				MimdSchema schema = new MimdSchema();

				schema.ReadXML(dataProvider.Document, dataProvider.XmlNamespaceManager);

				SV.UserControl.Tag = schema;

			}
			else
			{
				SV = null;
			}

			return SV;
		}

		/// <summary>
		/// Only the OutputSchema tag is checked; the raw XML is not parsed here.
		/// </summary>
		public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
		{
			if (inputRecord == null)
			{
				return false;
			}
			else if (inputRecord.OutputSchema != MIMD_OUTPUT_SCHEMA)
			{
				return false;
			}

			return true;
		}

		
	}
}
