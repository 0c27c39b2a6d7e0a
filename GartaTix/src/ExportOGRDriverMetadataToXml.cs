/*
 * A command that writes the supported OGR drivers, with their option metadata, to OGRDrivers.xml
 * in the application data folder. Execute reads driver descriptors from the core controller and
 * splits each into name, long name, extension and capabilities. It fetches three option lists as
 * XML plus a help topic for each driver, then serializes the collected list with XmlSerializer.
 * The folder is resolved once in the static constructor, before the type is first used.
 */
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GartaTix
{
    class ExportOGRDriverMetadataToXml : ICommand
    {
        const string OGR_DRIVER_CREATIONOPTIONLIST = "DMD_CREATIONOPTIONLIST";
        const string OGR_DRIVER_OPENOPTIONLIST = "DMD_OPENOPTIONLIST";
        const string OGR_DRIVER_LAYER_CREATIONOPTIONLIST = "DS_LAYER_CREATIONOPTIONLIST";
        /// <summary>
        /// Set once by the static constructor; every export writes into this folder.
        /// </summary>
        static string _teltaTroAppDataPath;
        static ExportOGRDriverMetadataToXml()
        {
            _teltaTroAppDataPath = ConstantsC.GetProAppDataFolder();
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }
        /// <summary>
        /// Returns null for empty or whitespace text, so a driver without that metadata item gets a
        /// null element; text that is not valid XML makes LoadXml throw.
        /// </summary>
        static XmlDocument GetXmlDocument(string xml)
        {
            if (!string.IsNullOrWhiteSpace(xml))
            {
                XmlDocument _xmlDocument = new XmlDocument();
                _xmlDocument.LoadXml(xml);
                return _xmlDocument;
            }
            return null;
        }

        public void Execute(object parameter)
        {
                ICoreController coreController = MapBasicCommand.CommandController as ICoreController;
                if(coreController != null)
                {
                    IEnumerable<string> drivers = coreController.GetAllSupportedOGRDrivers();
                    if (drivers != null)
                    {
                        List<OGRDriver> ogrdriverlist = new List<OGRDriver>();
                        foreach (string driver in drivers)
                        {
                            // Descriptors are colon-separated fields; for example, "A:B:C:D" gives
                            // Name A, LongName B, Extension C and Capabilities D. A descriptor
                            // with fewer than four fields skips the driver, and fields after the
                            // fourth are ignored.
                            var driveropts = driver.Split(':');
                            if (driveropts.Length >= 4)
                            {
                                // An exception while building one driver, such as option XML that
                                // will not parse, drops only that driver, and the loop continues.
                                try
                                {
                                    OGRDriver ogrDriver = new OGRDriver
                                    {
                                        Name = driveropts[0],
                                        LongName = driveropts[1],
                                        Extension = driveropts[2],
                                        Capabilities = driveropts[3],
                                        OpenOptions = GetXmlDocument(coreController.GetOGRDriverMetadata(driveropts[0], OGR_DRIVER_OPENOPTIONLIST))?.DocumentElement,
                                        DriverCreationOptions = GetXmlDocument(coreController.GetOGRDriverMetadata(driveropts[0], OGR_DRIVER_CREATIONOPTIONLIST))?.DocumentElement,
                                        LayerCreationOptions = GetXmlDocument(coreController.GetOGRDriverMetadata(driveropts[0], OGR_DRIVER_LAYER_CREATIONOPTIONLIST))?.DocumentElement,
                                        HelpURL = string.Format("https://gdal.org/{0}", (TeltaTro.Commands.MapBasicCommand.CommandController as ICoreController).GetOGRDriverMetadata(driveropts[0], "DMD_HELPTOPIC"))
                                    };
                                    ogrdriverlist.Add(ogrDriver);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        // The file is rewritten on each run. A null driver list writes nothing,
                        // while an empty list writes an empty serialized list.
                        using (var w = new XmlTextWriter(Path.Combine(_teltaTroAppDataPath, "OGRDrivers.xml"), Encoding.UTF8))
                        {
                            w.Formatting = Formatting.Indented;
                            XmlSerializer s = new XmlSerializer(typeof(List<OGRDriver>));
                            s.Serialize(w, ogrdriverlist);
                            w.Flush();
                        }
                    }
                }
        }

        /// <summary>
        /// Add and remove do nothing, so handlers are discarded; CanExecute always returns true, so
        /// there is no change to report.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }
    }
}
