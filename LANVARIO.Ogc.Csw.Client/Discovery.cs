using System;
using System.Net;
using LANVARIO.Ogc.Filter;
using LANVARIO.Ogc.Ows;
using LANVARIO.Ogc.Ows.Client;

namespace LANVARIO.Ogc.Csw.Client
{
    /// <summary>
    /// One CSW catalogue: its address, its capabilities (read from the server when not given) and
    /// the timeouts for talking to it.
    /// </summary>
    public class OGC_Service
    {
        private readonly string _url;
        private readonly OperationTimeouts _timeouts;
        private GetCapabilitiesResponseBase _capabilities;

        /// <summary>
        /// Reads the capabilities from the server.
        /// </summary>
        public OGC_Service(string url, OperationTimeouts timeouts)
            : this(url, null, timeouts)
        {
        }

        /// <summary>
        /// Uses the capabilities already read, or reads them from the server when null.
        /// </summary>
        public OGC_Service(string url, GetCapabilitiesResponseBase capabilities, OperationTimeouts timeouts)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentNullException("url");
            _url = url;
            _timeouts = timeouts ?? new OperationTimeouts();
            _capabilities = capabilities ?? GetCapabilities(url, _timeouts);
        }

        public string Url { get { return _url; } }

        public OperationTimeouts Timeouts { get { return _timeouts; } }

        public GetCapabilitiesResponseBase Capabilities { get { return _capabilities; } }

        /// <summary>The service title from the capabilities, or null.</summary>
        public string Title
        {
            get
            {
                return _capabilities != null && _capabilities.ServiceIdentification != null
                    ? _capabilities.ServiceIdentification.Title : null;
            }
        }

        /// <summary>
        /// Sends GetCapabilities (GET, SERVICE=CSW) and parses the reply; server errors raise
        /// OwsServerException.
        /// </summary>
        public static GetCapabilitiesResponseBase GetCapabilities(string url, OperationTimeouts timeouts)
        {
            GetCapabilitiesRequestBase request = new GetCapabilitiesRequestBase(url, CswCommon.SERVICE);
            request.AcceptVersions = CswCommon.VERSION;
            using (GetCapabilitiesOperationBase operation = new GetCapabilitiesOperationBase())
            {
                if (timeouts != null)
                {
                    if (timeouts.AuthenticationTimeout.HasValue)
                        operation.AuthenticationTimeout = timeouts.AuthenticationTimeout.Value;
                    operation.RequestTimeout = timeouts.GetCapabilitiesTimeout;
                }
                WebRequest webRequest = operation.CreateRequest(request);
                return (GetCapabilitiesResponseBase)operation.CreateResponse(webRequest);
            }
        }

        /// <summary>
        /// The operation with the name when the capabilities list it, else null.
        /// </summary>
        public Operation SupportsOperation(string operationName)
        {
            if (_capabilities == null || _capabilities.OperationsMetadata == null)
                return null;
            return _capabilities.OperationsMetadata.GetOperation(operationName);
        }

        /// <summary>
        /// Where to send the operation: the endpoint the capabilities give for the method, else
        /// the service address.
        /// </summary>
        public string GetOperationUrl(string operationName, ProtocolMethod method)
        {
            Operation op = SupportsOperation(operationName);
            if (op != null)
            {
                if (method == ProtocolMethod.Get && op.Http.Get.Count > 0)
                    return op.Http.Get[0].Href;
                if (method != ProtocolMethod.Get && op.Http.Post.Count > 0)
                    return op.Http.Post[0].Href;
            }
            return _url;
        }

        /// <summary>
        /// POST when the capabilities give a POST endpoint for the operation (or none at all), else GET.
        /// </summary>
        public ProtocolMethod PreferredMethod(string operationName)
        {
            Operation op = SupportsOperation(operationName);
            if (op != null && op.Http.Post.Count == 0 && op.Http.Get.Count > 0)
                return ProtocolMethod.Get;
            return ProtocolMethod.Post;
        }
    }

    /// <summary>
    /// The CSW discovery operations (GetRecords, GetRecordById) and the LANVARIO record insert on
    /// one service.
    /// </summary>
    public class Discovery
    {
        public Discovery()
        {
        }

        public Discovery(OGC_Service service)
        {
            Service = service;
        }

        public OGC_Service Service { get; set; }

        /// <summary>Passed to the operations (see AbstractOperation.DebugMode).</summary>
        public bool DebugMode { get; set; }

        private OGC_Service CheckedService()
        {
            if (Service == null)
                throw new InvalidOperationException("No catalogue service is connected.");
            return Service;
        }

        /// <summary>
        /// A GetRecords request to this service's GetRecords endpoint.
        /// </summary>
        public GetRecordsRequest CreateGetRecordsRequest()
        {
            OGC_Service service = CheckedService();
            ProtocolMethod method = service.PreferredMethod("GetRecords");
            return new GetRecordsRequest(method, service.GetOperationUrl("GetRecords", method));
        }

        public GetRecordsResponse GetRecords(GetRecordsRequest request)
        {
            using (GetRecordsOperation operation = new GetRecordsOperation(CheckedService().Timeouts))
            {
                operation.DebugMode = DebugMode;
                return (GetRecordsResponse)operation.CreateResponse(operation.CreateRequest(request));
            }
        }

        public GetRecordByIdResponse GetRecordById(ElementSetType elementSet, string outputSchema, string[] ids)
        {
            OGC_Service service = CheckedService();
            ProtocolMethod method = service.PreferredMethod("GetRecordById");
            GetRecordByIdRequest request = new GetRecordByIdRequest(method, service.GetOperationUrl("GetRecordById", method));
            request.ElementSetName = elementSet;
            request.OutputSchema = outputSchema;
            if (ids != null)
                request.Ids.AddRange(ids);
            using (GetRecordByIdOperation operation = new GetRecordByIdOperation(service.Timeouts))
            {
                operation.DebugMode = DebugMode;
                return (GetRecordByIdResponse)operation.CreateResponse(operation.CreateRequest(request));
            }
        }

        public InsertMIMDResponse InsertMIMD(InsertMIMDRequest request)
        {
            OGC_Service service = CheckedService();
            request.Url = service.GetOperationUrl(InsertMIMDRequest.OPERATION_NAME, ProtocolMethod.Post);
            using (InsertMIMDOperation operation = new InsertMIMDOperation(service.Timeouts))
            {
                operation.DebugMode = DebugMode;
                return (InsertMIMDResponse)operation.CreateResponse(operation.CreateRequest(request));
            }
        }
    }

    /// <summary>
    /// The CSW transaction operations on the service of a Discovery.
    /// </summary>
    public class Manager
    {
        private readonly Discovery _discovery;

        public Manager(Discovery discovery)
        {
            _discovery = discovery;
        }

        /// <summary>
        /// Deletes the records the filter selects and returns how many the catalogue removed.
        /// A transaction has only the XML encoding, so it is always posted; the method picks the
        /// endpoint the capabilities give for it.
        /// </summary>
        public int DeleteByFilter(ProtocolMethod method, IFilter filter)
        {
            if (_discovery == null || _discovery.Service == null)
                throw new InvalidOperationException("No catalogue service is connected.");
            OGC_Service service = _discovery.Service;
            DeleteRequest request = new DeleteRequest(ProtocolMethod.Post, service.GetOperationUrl("Transaction", method), filter);
            using (DeleteOperation operation = new DeleteOperation(service.Timeouts))
            {
                TransactionResponse response = (TransactionResponse)operation.CreateResponse(operation.CreateRequest(request));
                return response.TotalDeleted;
            }
        }

        /// <summary>
        /// Replaces the record (matched by its identifier) with the given XML and returns how
        /// many records the catalogue updated.
        /// </summary>
        public int Update(string recordXml)
        {
            if (_discovery == null || _discovery.Service == null)
                throw new InvalidOperationException("No catalogue service is connected.");
            OGC_Service service = _discovery.Service;
            UpdateRequest request = new UpdateRequest(service.GetOperationUrl("Transaction", ProtocolMethod.Post), recordXml);
            using (UpdateOperation operation = new UpdateOperation(service.Timeouts))
            {
                TransactionResponse response = (TransactionResponse)operation.CreateResponse(operation.CreateRequest(request));
                return response.TotalUpdated;
            }
        }
    }
}
