/*
 * Wraps one catalog record for the detail view. It connects a discovery client to the record's
 * catalog server, fetches the full record on demand, offers an editor, and lets the user delete
 * the record on the server. Navigation and saving are turned off: next, previous and CanEditRecord
 * report false, and Save does nothing. Every other member goes through the Discovery and Manager
 * that the constructor sets up, so construction must succeed first.
 */
extern alias CatalogServicesUI_MP4_0;
extern alias SchemaProviderDefinitions_MP4_0;

using System;
using System.Linq;

namespace LANVARIO.MIPro
{
    using CatalogServicesUI = CatalogServicesUI_MP4_0::CatalogServicesUI;
    using ConfigurationData = CatalogServicesUI_MP4_0::CatalogServicesUI.ConfigurationData;
    using Manager = Ogc.Csw.Client.Manager;
    using Server = CatalogServicesUI_MP4_0::CatalogServicesUI.Server;
    using SetWindowOwnerDelegate = CatalogServicesUI_MP4_0::CatalogServicesUI.SetWindowOwnerDelegate;
    using DrawBoundsOnMapDelegate = CatalogServicesUI_MP4_0::CatalogServicesUI.DrawBoundsOnMapDelegate;
    using MessageBox = System.Windows.MessageBox;
    using ISchemaInfo = SchemaProviderDefinitions_MP4_0::SchemaProviderDefinitions.ISchemaInfo;
    using Resources = CatalogServicesUI_MP4_0::CatalogServicesUI.Properties.Resources;
    using MessageBoxButton = System.Windows.MessageBoxButton;
    using MessageBoxImage = System.Windows.MessageBoxImage;
    using MessageBoxResult = System.Windows.MessageBoxResult;
    using IFilter = Ogc.Filter.IFilter;
    using Utilities = Ogc.Filter.Utilities;
    using OGC_Service = Ogc.Csw.Client.OGC_Service;
    using ProtocolMethod = Ogc.Ows.Client.ProtocolMethod;
    using IRecordViewer=SchemaProviderDefinitions_MP4_0::SchemaProviderDefinitions.IRecordViewer;
    using IDistributionInfoLauncher=SchemaProviderDefinitions_MP4_0::SchemaProviderDefinitions.IDistributionInfoLauncher;
    using CatalogBrowserUserControl = CatalogServicesUI_MP4_0::CatalogServicesUI.CatalogBrowserUserControl;
    using SchemaInfo = CatalogServicesUI_MP4_0::CatalogServicesUI.SchemaInfo;
    using SchemaViewerFactory = CatalogServicesUI_MP4_0::CatalogServicesUI.SchemaViewerFactory;
    /// <summary>
    /// This subclass overrides the CatalogServicesUI.RecordBrowser to prevent some features
    /// that are not supported in TeltaTro Pro from being used.
    /// </summary>
    internal class DetailRecordBrowser : CatalogServicesUI.IRecordBrowser
    {
        // Fields
        private IRecordViewer _record;
        private IDistributionInfoLauncher _distributionInfoLauncher;

        /// <summary>
        /// Built over the same Discovery object as the browser, so it uses whatever Service the
        /// constructor sets later.
        /// </summary>
        private Manager _manager;
        private CatalogServicesUI.SetWindowOwnerDelegate _setWindowOwner;
        
        public LANVARIO.Ogc.Csw.Client.Discovery Discovery
        {
            get
            {
                return this._discovery;
            }
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so _discovery already exists
        /// when Manager is created from it.
        /// </summary>
        private LANVARIO.Ogc.Csw.Client.Discovery _discovery = new LANVARIO.Ogc.Csw.Client.Discovery();

        /// <summary>
        /// With a null record the fields are stored and the service is left unset. With a record
        /// whose CatalogServer is null, the service is set to null explicitly. A failure while
        /// opening the connection clears the service and is rethrown as ApplicationException, with
        /// a formatted message and the original exception as inner exception.
        /// </summary>
        public DetailRecordBrowser(IRecordViewer record,
                                   SetWindowOwnerDelegate setWindowOwner, IDistributionInfoLauncher distributionInfoLauncher)
        {
            this._manager = new Manager(this._discovery);
            this._record = record;
            this._distributionInfoLauncher = distributionInfoLauncher;
            this._setWindowOwner = setWindowOwner;

            if (record == null)
            {
                return;
            }

            
            //Initialize connection.
            if (null != record.CatalogServer)
            {
                try
                {
                     // If CatalogServer is not a Server, the as-cast gives null and reading
                     // Capabilities throws; the catch turns that into the same
                     // ApplicationException.
                     this._discovery.Service = new OGC_Service(record.CatalogServer.Url
                                                                                                        , ((record.CatalogServer) as Server).Capabilities
                                                                                                        ,ConfigurationData.TimeoutConfigurationData);
                }
                catch (Exception ex)
                {
                    this._discovery.Service = null;
                    throw new ApplicationException(string.Format(Resources.RV_ERRORCONNECTINGTO, record.CatalogServer.Url, ex.Message), ex);
                }
            }
            else
                this._discovery.Service = null;
        }

        #region IDetailRecordBrowser Members

        #region Navigation Methods
        /// <summary>
        /// Differs from ViewDetailsNoGetRecord only in passing true instead of false for the flag;
        /// the json output is discarded in both.
        /// </summary>
        void CatalogServicesUI.IRecordBrowser.ViewDetails()
        {
            string json = "";

            CatalogBrowserUserControl.ShowDetailRecord(this._discovery, this._record, this, this._setWindowOwner, null, this._distributionInfoLauncher, true, out json);
        }

        public void ViewDetailsNoGetRecord()
        {
            string json = "";
            CatalogBrowserUserControl.ShowDetailRecord(this._discovery, this._record, this, this._setWindowOwner, null, this._distributionInfoLauncher, false, out json);
        }

        /// <summary>
        /// Sets DetailOutputSchema on the stored record itself, so the schema stays in effect for
        /// later calls such as Current and GetEditor.
        /// </summary>
        IRecordViewer CatalogServicesUI.IRecordBrowser.CurrentAs(string outputSchema)
        {
            IRecordViewer record = this._record;
            record.DetailOutputSchema = outputSchema;
            string json;
            return CatalogBrowserUserControl.GetDetailRecord(this._discovery, record, out json);
        }

        /// <summary>
        /// Fetches the record again on every read; nothing is cached.
        /// </summary>
        IRecordViewer CatalogServicesUI.IRecordBrowser.Current
        {
            get
            {
                IRecordViewer record = this._record;
                string json;
                return CatalogBrowserUserControl.GetDetailRecord(this._discovery, record, out json);
            }
        }

        /// <summary>
        /// Only one record is held, so there is nowhere to move to, and Next and Previous also
        /// return false.
        /// </summary>
        bool CatalogServicesUI.IRecordBrowser.SupportsNextPrev()
        {
            return false;
        }

        bool CatalogServicesUI.IRecordBrowser.Next()
        {
            return false;
        }

        bool CatalogServicesUI.IRecordBrowser.Previous()
        {
            return false;
        }
        #endregion

        bool CatalogServicesUI.IRecordBrowser.CanEditRecord()
        {
            return false;
        }

        void CatalogServicesUI.IRecordBrowser.Save(IRecordViewer record, string newXml)
        {
            // block
        }

        /// <summary>
        /// Fetches the full record, gives it a SchemaInfo built from its server when it has none,
        /// and asks the factory for a matching editor. When no editor exists, a message naming the
        /// record's OutputSchema is shown and null is returned. A failure while assigning the
        /// server shows the exception text and also returns null.
        /// </summary>
        IRecordViewer CatalogServicesUI.IRecordBrowser.GetEditor()
        {
            IRecordViewer detailRec = this._record;
            string json;
            IRecordViewer recDetails = CatalogBrowserUserControl.GetDetailRecord(this._discovery, detailRec, out json);

            // Always set schema information as IRecordViewer generated records may create a
            // different SchemaInformation object.
            if (recDetails.SchemaInfo == null)
                recDetails.SchemaInfo = new SchemaInfo(recDetails.CatalogServer);

            IRecordViewer recViewer = SchemaViewerFactory.GetEditorForRecord(recDetails, recDetails.SchemaInfo);

            if (recViewer == null)
            {
                MessageBox.Show(string.Format(Resources.RV_NOEDITORFOUND, detailRec.OutputSchema), Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Information);
                return null;
            }
            try
            {
                // Assign CatalogServer to IRecordViewer record and return as RecordBrowser.
                recViewer.CatalogServer = detailRec.CatalogServer;
                return recViewer;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            return null;
        }

        /// <summary>
        /// Deletes through an Identifier equals-filter sent with GET, and only after the user
        /// confirms. Returns true only when the server reports at least one deleted record. A null
        /// ID, a No answer, zero deletions or an exception all give false; the last two also show a
        /// message.
        /// </summary>
        bool CatalogServicesUI.IRecordBrowser.Delete()
        {

            IRecordViewer recDetail = this._record;

            if (null != recDetail.ID)
            {
                // get confirmation from user for delete
                if (MessageBox.Show(Resources.RV_CONFIRMDELETEMESSAGE,
                                     Resources.RV_CONFIRMDELETE,
                                     MessageBoxButton.YesNo,
                                     MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    string errMsg = null;

                    int recCount = 0;
                    try
                    {
                        IFilter idFilter = Utilities.CreatePropertyIsEqualToFilter(recDetail.ID, "Identifier", null);
                        recCount = _manager.DeleteByFilter(ProtocolMethod.Get, idFilter);
                        if (0 == recCount)
                            errMsg = Resources.RV_NORECORDSDELETED;
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.Message;
                    }

                    if (null == errMsg)//All good.
                    {
                        // The count is placed directly before the resource text, for example 3
                        // followed by the success message.
                        MessageBox.Show(recCount + Resources.RV_DELETESUCCESS,
                                                    Resources.RV_DELETESUCCEEDED,
                                                    MessageBoxButton.OK,
                                                    MessageBoxImage.Information);

                        return true;
                    }
                    MessageBox.Show(errMsg,
                                                Resources.RV_DELETEFAILED,
                                                MessageBoxButton.OK,
                                                MessageBoxImage.Information);
                }
                return false;
            }
            return false;
        }

        #endregion
    }
}
