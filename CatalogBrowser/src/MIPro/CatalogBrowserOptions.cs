/*
 * Holds the Catalog Browser's settings and stores them as one XML file. The constructor gives
 * every setting a default. LoadFromFile then overwrites those defaults attribute by attribute from
 * the file, first writing a default file when none exists. WriteToFile writes the same values back
 * in the element layout that the loader searches for. Reading and writing share the tag and
 * attribute name constants, so renaming one changes the file format in both directions. Load and
 * save errors are caught and discarded, so a bad or missing file gives callers an options object
 * rather than an exception.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using LANVARIO.Ogc.Csw;
using LANVARIO.Ogc.Csw.Client;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Contains settings for the Catalog Browser.
    /// </summary>
    public class CatalogBrowserOptions
    {
        /// <summary>
        /// Names for the root element, which carries the scalar settings as attributes. The loader
        /// takes the root through DocumentElement without checking its name, so the root tag only
        /// matters when writing.
        /// </summary>
        private const string CATALOGBROWSEROPTIONS_TAG = "CatalogBrowserOptions";
        private const string PAGESIZE_ATTR = "PageSize";
        private const string GETRECORDSTIMEOUT_ATTR = "GetRecordsTimeout";
        private const string GETCAPABILITIESTIMEOUT_ATTR = "GetCapabilitiesTimeout";
        private const string AUTHENTICATIONTIMEOUT_ATTR = "AuthenticationTimeout";
        private const string SHOWLAYERCONTROLMENUOPTIONS_ATTR = "ShowLayerControlMenuOptions";
        private const string SHOWTABLELISTMENUOPTIONS_ATTR = "ShowTableListMenuOptions";
        private const string DEFAULTVIEW_ATTR = "DefaultView";
        private const string SEARCHPANELWIDTH_ATTR = "SearchPanelWidth";

        /// <summary>
        /// Names for BBoxOverlayStyle and its Pen and Brush children. Pattern is an attribute on
        /// both Pen and Brush, and Width is an attribute on both Pen and RecordDetailWindow.
        /// </summary>
        private const string BBOXOVERLAYSTYLE_TAG = "BBoxOverlayStyle";
        private const string LAYER_TRANSLUCENCY_ATTR = "LayerTranslucency";
        private const string PEN_TAG = "Pen";
        private const string WIDTH_ATTR = "Width";
        private const string PATTERN_ATTR = "Pattern";
        private const string RED_ATTR = "Red";
        private const string GREEN_ATTR = "Green";
        private const string BLUE_ATTR = "Blue";
        private const string BRUSH_TAG = "Brush";
        private const string FOREGROUNDCOLOR_ATTR = "ForegroundColor";
        private const string BACKGROUNDCOLOR_ATTR = "BackgroundColor";


        /// <summary>
        /// Names for the dock window section. Top and Left serve both RECT and RecordDetailWindow.
        /// FloatState is only written, because the loader finds RECT by tag name alone.
        /// </summary>
        private const string DOCWINDOWSTATE_TAG = "DocWindowState";
        private const string FLOATING_ATTR = "Floating";
        private const string VISIBLE_ATTR = "Visible";
        private const string FLOATSTATE_TAG = "FloatState";
        private const string RECT_TAG = "RECT";
        private const string LEFT_ATTR = "Left";
        private const string TOP_ATTR = "Top";
        private const string RIGHT_ATTR = "Right";
        private const string BOTTOM_ATTR = "Bottom";
        private const string HEIGHT_ATTR = "Height";
        private const string DOCKSTATE_TAG = "DockState";
        private const string CX_ATTR = "CX";
        private const string CY_ATTR = "CY";
        private const string PINNED_ATTR = "Pinned";
        private const string DOCKPOSITION_ATTR = "DockPosition";

        /// <summary>
        /// Optional element holding the record detail window's Top, Left, Width and Height.
        /// </summary>
        private const string RECORDDETAILWINDOW_TAG = "RecordDetailWindow";

        /// <summary>
        /// Sets every value that LoadFromFile falls back on and that CreateDefaultOptionFile writes
        /// when no file exists. The dock window starts floating and visible, docked size 500 by
        /// 450, unpinned, on the left.
        /// </summary>
        public CatalogBrowserOptions()
        {
            // FloatState and DockState are created here because LoadFromFile assigns into these
            // nested objects instead of replacing them.
            DockWindowState dockState = new DockWindowState();
            dockState.Floating = true;
            dockState.Visible = true;
            dockState.FloatState = new FloatState();
            dockState.FloatState.Rect = new RECT(100, 200, 1000, 750);
            dockState.DockState = new DockState();
            dockState.DockState.CX = 500;
            dockState.DockState.CY = 450;
            dockState.DockState.Pinned = false;
            dockState.DockState.Position = TeltaTro.MelsaNex.Interop.DockPosition.DockLeft;

            this.BBoxOverlayStyle = new BBoxOverlayStyle();
            this.DockWindowState = dockState;
            PageSize = 25;
            SearchPanelWidth = 200.0;
            DefaultView = ElementSetType.summary;
            AuthenticationTimeout = 30000;
            GetCapabilitiesTimeout = 30000;
            GetRecordsTimeout = 60000;
            ShowLayerControlMenuOptions = true;
            ShowTableListMenuOptions = true;
            // All four values are -1. LoadFromFile keeps this when the RecordDetailWindow element
            // or any of its attributes is missing or unreadable.
            RecordDetailWindowPosition = new Rectangle(-1, -1, -1, -1);
        }


        public DockWindowState DockWindowState { get; set; }

        public int PageSize { get; set; }

        public double SearchPanelWidth { get; set; }

        public ElementSetType DefaultView { get; set; }

        public BBoxOverlayStyle BBoxOverlayStyle { get; set; }

        public int AuthenticationTimeout { get; set; }

        public int GetCapabilitiesTimeout { get; set; }

        public int GetRecordsTimeout { get; set; }

        public bool ShowLayerControlMenuOptions { get; set; }

        public bool ShowTableListMenuOptions { get; set; }

        /// <summary>
        /// Compares the stored text exactly and case-sensitively with the enum names full, summary
        /// and brief. Anything else, such as Full or an empty string, falls back to summary, and a
        /// null argument throws.
        /// </summary>
        public void SetDefaultView(string defaultView)
        {
            if (defaultView.Equals(ElementSetType.full.ToString()))
            {
                DefaultView = ElementSetType.full;
            }
            else if (defaultView.Equals(ElementSetType.summary.ToString()))
            {
                DefaultView = ElementSetType.summary;
            }
            else if (defaultView.Equals(ElementSetType.brief.ToString()))
            {
                DefaultView = ElementSetType.brief;
            }
            else
            {
                DefaultView = ElementSetType.summary;
            }
        }

        /// <summary>
        /// Written out as Top, Left, Width and Height; for a Rectangle, Top is its Y and Left its
        /// X.
        /// </summary>
        public Rectangle RecordDetailWindowPosition { set; get; }

        /// <summary>
        /// Starts from the constructor defaults and overwrites them in a fixed order: root
        /// attributes, overlay pen and brush, dock window state, then the record detail window. The
        /// first missing attribute or element, or value Convert cannot parse, throws into the outer
        /// catch and stops loading there. Settings read before it keep the file's values and the
        /// rest keep their defaults. For example, a file without SearchPanelWidth keeps PageSize,
        /// the three timeouts and DefaultView from the file but leaves the menu flags, overlay
        /// style and dock state at their defaults.
        /// </summary>
        public static CatalogBrowserOptions LoadFromFile(string file)
        {
            CatalogBrowserOptions cbo = new CatalogBrowserOptions();

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // A missing file is first written from this instance, which still holds only
                // constructor defaults, and the load below reads them back. If creating the file
                // fails, Load throws and the defaults are returned as they are.
                if (!File.Exists(file))
                {
                    cbo.CreateDefaultOptionFile(file);
                }
                xmlDoc.Load(file);

                XmlElement root = xmlDoc.DocumentElement;
                // Looking up an absent attribute by name yields null, so attr.Value throws and
                // ends the load.
                XmlAttribute attr = root.Attributes[PAGESIZE_ATTR];
                cbo.PageSize = Convert.ToInt32(attr.Value);

                attr = root.Attributes[GETRECORDSTIMEOUT_ATTR];
                cbo.GetRecordsTimeout = Convert.ToInt32(attr.Value);

                attr = root.Attributes[GETCAPABILITIESTIMEOUT_ATTR];
                cbo.GetCapabilitiesTimeout = Convert.ToInt32(attr.Value);

                attr = root.Attributes[AUTHENTICATIONTIMEOUT_ATTR];
                cbo.AuthenticationTimeout = Convert.ToInt32(attr.Value);

                attr = root.Attributes[DEFAULTVIEW_ATTR];
                cbo.SetDefaultView(attr.Value);

                attr = root.Attributes[SEARCHPANELWIDTH_ATTR];
                // Both this read and SearchPanelWidth.ToString in WriteToFile use the current
                // culture, so the value round-trips when the culture stays the same between them.
                cbo.SearchPanelWidth = Convert.ToDouble(attr.Value);

                attr = root.Attributes[SHOWLAYERCONTROLMENUOPTIONS_ATTR];
                // Convert.ToBoolean ignores case, so it accepts the True and False written for
                // these flags as well as the lower-case values written for the dock flags.
                cbo.ShowLayerControlMenuOptions = Convert.ToBoolean(attr.Value);

                attr = root.Attributes[SHOWTABLELISTMENUOPTIONS_ATTR];
                cbo.ShowTableListMenuOptions = Convert.ToBoolean(attr.Value);

                // GetElementsByTagName searches the whole document and [0] takes the first match.
                // With no match the indexer gives null, and the Attributes access throws into the
                // outer catch.
                attr = xmlDoc.GetElementsByTagName(BBOXOVERLAYSTYLE_TAG)[0].Attributes[LAYER_TRANSLUCENCY_ATTR];
                cbo.BBoxOverlayStyle.LayerTranslucency = Convert.ToInt32(attr.Value);

                XmlNode pen = xmlDoc.GetElementsByTagName(PEN_TAG)[0];

                attr = pen.Attributes[WIDTH_ATTR];
                cbo.BBoxOverlayStyle.Pen.Width = Convert.ToInt32(attr.Value);

                attr = pen.Attributes[PATTERN_ATTR];
                cbo.BBoxOverlayStyle.Pen.Pattern = Convert.ToInt32(attr.Value);

                attr = pen.Attributes[RED_ATTR];
                cbo.BBoxOverlayStyle.Pen.Red = Convert.ToInt32(attr.Value);

                attr = pen.Attributes[GREEN_ATTR];
                cbo.BBoxOverlayStyle.Pen.Green = Convert.ToInt32(attr.Value);

                attr = pen.Attributes[BLUE_ATTR];
                cbo.BBoxOverlayStyle.Pen.Blue = Convert.ToInt32(attr.Value);

                XmlNode brush = xmlDoc.GetElementsByTagName(BRUSH_TAG)[0];

                attr = brush.Attributes[PATTERN_ATTR];
                cbo.BBoxOverlayStyle.Brush.Pattern = Convert.ToInt32(attr.Value);

                attr = brush.Attributes[FOREGROUNDCOLOR_ATTR];
                cbo.BBoxOverlayStyle.Brush.ForegroundColor = Convert.ToInt32(attr.Value);

                attr = brush.Attributes[BACKGROUNDCOLOR_ATTR];
                cbo.BBoxOverlayStyle.Brush.BackgroundColor = Convert.ToInt32(attr.Value);

                //DockWindowState section:
                XmlNode dockWindowState = xmlDoc.GetElementsByTagName(DOCWINDOWSTATE_TAG)[0];

                attr = dockWindowState.Attributes[FLOATING_ATTR];
                cbo.DockWindowState.Floating = Convert.ToBoolean(attr.Value);

                attr = dockWindowState.Attributes[VISIBLE_ATTR];
                cbo.DockWindowState.Visible = Convert.ToBoolean(attr.Value);

                // RECT is found by tag anywhere in the document, not inside FloatState, so the
                // first RECT element in the file wins.
                XmlNode rectNode = xmlDoc.GetElementsByTagName(RECT_TAG)[0];

                attr = rectNode.Attributes[LEFT_ATTR];
                cbo.DockWindowState.FloatState.Rect.Left = Convert.ToInt32(attr.Value);

                attr = rectNode.Attributes[TOP_ATTR];
                cbo.DockWindowState.FloatState.Rect.Top = Convert.ToInt32(attr.Value);

                attr = rectNode.Attributes[RIGHT_ATTR];
                cbo.DockWindowState.FloatState.Rect.Right = Convert.ToInt32(attr.Value);

                attr = rectNode.Attributes[BOTTOM_ATTR];
                cbo.DockWindowState.FloatState.Rect.Bottom = Convert.ToInt32(attr.Value);

                //Dockstate section:
                XmlNode dockState = xmlDoc.GetElementsByTagName(DOCKSTATE_TAG)[0];

                attr = dockState.Attributes[CX_ATTR];
                cbo.DockWindowState.DockState.CX = Convert.ToInt32(attr.Value);

                attr = dockState.Attributes[CY_ATTR];
                cbo.DockWindowState.DockState.CY = Convert.ToInt32(attr.Value);

                attr = dockState.Attributes[PINNED_ATTR];
                cbo.DockWindowState.DockState.Pinned = Convert.ToBoolean(attr.Value);

                attr = dockState.Attributes[DOCKPOSITION_ATTR];
                // The position is stored as the enum member name that WriteToFile produced, and is
                // handed to SetDockPosition as text.
                cbo.DockWindowState.DockState.SetDockPosition(attr.Value);

                //Record Detail Window section:
                try
                {
                    // This section has its own catch, so a missing or unparsable attribute leaves
                    // RecordDetailWindowPosition at its -1 default. A missing element gives a null
                    // node and is skipped without an exception.
                    XmlNode node = xmlDoc.GetElementsByTagName(RECORDDETAILWINDOW_TAG)[0];

                    if (node != null)
                    {
                        attr = node.Attributes[TOP_ATTR];
                        XmlAttribute attrLeft = node.Attributes[LEFT_ATTR];
                        XmlAttribute attrWidth = node.Attributes[WIDTH_ATTR];
                        XmlAttribute attrHeight = node.Attributes[HEIGHT_ATTR];

                        // Rectangle takes x (Left) before y (Top).
                        cbo.RecordDetailWindowPosition = new Rectangle(Convert.ToInt32(attrLeft.Value), Convert.ToInt32(attr.Value)
                                                                , Convert.ToInt32(attrWidth.Value), Convert.ToInt32(attrHeight.Value));
                    }
                }
                catch
                {
                    //not a big deal, will use default values.
                }

            }
            catch (Exception)
            {

            }

            // Reached after a full load and after any swallowed error, holding whatever was read
            // up to that point.
            return cbo;
        }

        /// <summary>
        /// Creates or truncates the file and writes this instance's current values into it through
        /// WriteToFile. Errors are discarded, and LoadFromFile then meets them as a failed load.
        /// </summary>
        private void CreateDefaultOptionFile(string file)
        {
            try{
            CatalogBrowserOptions cbo = new CatalogBrowserOptions();

            //instantiate a FileStream with the given file name.
            FileStream fileStream = File.Create(file);

            //instantiate a XmlTextWriter.
            XmlTextWriter xmlTW = new XmlTextWriter(fileStream, Encoding.UTF8);

            //write to file.
            WriteToFile(xmlTW);

            // On success WriteToFile has already closed the writer, which also closes this stream.
            // This Close covers the case where WriteToFile stopped early inside its catch.
            fileStream.Close();
            }catch(Exception)
            {
            }

        }
        /// <summary>
        /// Writes the whole options document with the nesting LoadFromFile expects, then closes the
        /// writer, so a writer serves one call only. An exception is swallowed, possibly after part
        /// of the output has already been written.
        /// </summary>
        private void WriteToFile(XmlTextWriter xw)
        {
            try
            {
                xw.Formatting = Formatting.Indented;
                xw.WriteStartDocument();

                // Attribute order does not matter here, since the loader reads each one by name.
                xw.WriteStartElement(CATALOGBROWSEROPTIONS_TAG);
                xw.WriteAttributeString(PAGESIZE_ATTR, PageSize.ToString());
                xw.WriteAttributeString(GETRECORDSTIMEOUT_ATTR, GetRecordsTimeout.ToString());
                xw.WriteAttributeString(GETCAPABILITIESTIMEOUT_ATTR, GetCapabilitiesTimeout.ToString());
                xw.WriteAttributeString(AUTHENTICATIONTIMEOUT_ATTR, AuthenticationTimeout.ToString());
                xw.WriteAttributeString(SHOWLAYERCONTROLMENUOPTIONS_ATTR, ShowLayerControlMenuOptions.ToString());
                xw.WriteAttributeString(SHOWTABLELISTMENUOPTIONS_ATTR, ShowTableListMenuOptions.ToString());
                // The enum member name written here is what SetDefaultView matches exactly on
                // load.
                xw.WriteAttributeString(DEFAULTVIEW_ATTR, DefaultView.ToString());
                xw.WriteAttributeString(SEARCHPANELWIDTH_ATTR, SearchPanelWidth.ToString());

                //Start the BBoxOverlayStyle section:
                xw.WriteStartElement(BBOXOVERLAYSTYLE_TAG);
                xw.WriteAttributeString(LAYER_TRANSLUCENCY_ATTR, BBoxOverlayStyle.LayerTranslucency.ToString());

                //Start the Pen section:
                xw.WriteStartElement(PEN_TAG);
                xw.WriteAttributeString(WIDTH_ATTR, BBoxOverlayStyle.Pen.Width.ToString());
                xw.WriteAttributeString(PATTERN_ATTR, BBoxOverlayStyle.Pen.Pattern.ToString());
                xw.WriteAttributeString(RED_ATTR, BBoxOverlayStyle.Pen.Red.ToString());
                xw.WriteAttributeString(GREEN_ATTR, BBoxOverlayStyle.Pen.Green.ToString());
                xw.WriteAttributeString(BLUE_ATTR, BBoxOverlayStyle.Pen.Blue.ToString());
                xw.WriteEndElement();

                //Start the Brush section:
                xw.WriteStartElement(BRUSH_TAG);
                xw.WriteAttributeString(PATTERN_ATTR, BBoxOverlayStyle.Brush.Pattern.ToString());
                xw.WriteAttributeString(FOREGROUNDCOLOR_ATTR, BBoxOverlayStyle.Brush.ForegroundColor.ToString());
                xw.WriteAttributeString(BACKGROUNDCOLOR_ATTR, BBoxOverlayStyle.Brush.BackgroundColor.ToString());
                xw.WriteEndElement();

                // Ends BBoxOverlayStyle, so DocWindowState follows as a sibling directly under the
                // root.
                xw.WriteEndElement();

                //Start the DocWindowState section:
                xw.WriteStartElement(DOCWINDOWSTATE_TAG);
                // Dock booleans are lower-cased while the root flags keep True and False;
                // Convert.ToBoolean reads both forms.
                xw.WriteAttributeString(FLOATING_ATTR, DockWindowState.Floating.ToString().ToLower());
                xw.WriteAttributeString(VISIBLE_ATTR, DockWindowState.Visible.ToString().ToLower());

                //Start the FloatState section:
                xw.WriteStartElement(FLOATSTATE_TAG);
                xw.WriteStartElement(RECT_TAG);
                xw.WriteAttributeString(LEFT_ATTR, DockWindowState.FloatState.Rect.Left.ToString());
                xw.WriteAttributeString(TOP_ATTR, DockWindowState.FloatState.Rect.Top.ToString());
                xw.WriteAttributeString(RIGHT_ATTR, DockWindowState.FloatState.Rect.Right.ToString());
                xw.WriteAttributeString(BOTTOM_ATTR, DockWindowState.FloatState.Rect.Bottom.ToString());
                xw.WriteEndElement();//End the RECT section.
                xw.WriteEndElement();//End the FloatState section.

                //Start the DockState section:
                xw.WriteStartElement(DOCKSTATE_TAG);
                xw.WriteAttributeString(CX_ATTR, DockWindowState.DockState.CX.ToString());
                xw.WriteAttributeString(CY_ATTR, DockWindowState.DockState.CY.ToString());
                xw.WriteAttributeString(PINNED_ATTR, DockWindowState.DockState.Pinned.ToString().ToLower());
                xw.WriteAttributeString(DOCKPOSITION_ATTR, DockWindowState.DockState.Position.ToString());
                xw.WriteEndElement();//End the DockState section.

                xw.WriteEndElement();//End the DocWindowState section.

                //Start the RecordDetailWindow section:
                xw.WriteStartElement(RECORDDETAILWINDOW_TAG);
                xw.WriteAttributeString(TOP_ATTR, RecordDetailWindowPosition.Top.ToString());
                xw.WriteAttributeString(LEFT_ATTR, RecordDetailWindowPosition.Left.ToString());
                xw.WriteAttributeString(WIDTH_ATTR, RecordDetailWindowPosition.Width.ToString());
                xw.WriteAttributeString(HEIGHT_ATTR, RecordDetailWindowPosition.Height.ToString());
                xw.WriteEndElement();//End the RecordDetailWindow section.

                // Ends the root element.
                xw.WriteEndElement();

                // Flush then Close finish the document and close the underlying stream or file.
                xw.Flush();
                xw.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates or overwrites the file at this path and saves the current settings into it. The
        /// writer opens the file itself, and any error, from a bad path to a locked file, is
        /// discarded.
        /// </summary>
        public void WriteToFile(string file)
        {
            try
            {
                XmlTextWriter xw = new XmlTextWriter(file, Encoding.UTF8);
                WriteToFile(xw);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a new OperationTimeouts on every read from the authentication, capabilities and
        /// records timeouts, in that order. A later change to these settings does not reach an
        /// object already returned.
        /// </summary>
        public OperationTimeouts TimeoutConfigurationData
        {
            get
            {
                return new OperationTimeouts(AuthenticationTimeout, GetCapabilitiesTimeout, GetRecordsTimeout);
            }
        }
    }
}
