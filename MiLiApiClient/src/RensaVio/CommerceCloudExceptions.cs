/*
 * Defines the exceptions raised for LI Api calls. LiApiException takes what it can from a failed
 * web call. The HttpWebResponse inside an inner WebException supplies the status code and a JSON
 * error body, which is parsed into LiApiErrors, and the WebException status marks timeouts.
 * Message adds either the parsed error list or a connection-failed or timeout text. The subclasses
 * only add constructors of their own type, except LiApiForbiddenException, which replaces the
 * message when the parsed errors contain its out-of-credits code. Each type saves its extra state
 * under ISerializable key names, which must match between GetObjectData and the serialization
 * constructors.
 */
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.Properties;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Base exception that carries the status code and the parsed error list of the response behind
    /// it. StatusCode stays null when no HttpWebResponse is available.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public class LiApiException : Exception
    {
        #region constructors

        /// <summary>
        /// Uses the inner exception's message as its own. A null inner exception gives a null
        /// message, and Exception then reports its default text.
        /// </summary>
        public LiApiException(Exception innerException) : this((innerException != null) ? innerException.Message : null, innerException)
        { }

        /// <summary>
        /// A response is taken only from an inner WebException whose Response is an
        /// HttpWebResponse. Any other inner exception, or none, leaves StatusCode null.
        /// </summary>
        public LiApiException(string message, Exception innerException = null) : this(message, innerException, (innerException as WebException)?.Response as HttpWebResponse)
        { }

        /// <summary>
        /// With no inner exception the connection and timeout fallback texts never apply, so only
        /// parsed Errors can extend Message.
        /// </summary>
        public LiApiException(string message, HttpWebResponse response) : this(message, null, response)
        { }

        /// <summary>
        /// Every public constructor ends here, either directly or through the message-and-inner
        /// overload.
        /// </summary>
        protected LiApiException(
                string message,
                Exception innerException,
                HttpWebResponse response)
        : base(message, innerException)
        {
            // The error body is read now, while the response is in hand. GetErrorContent turns any
            // parse failure into a null Errors.
            StatusCode = response?.StatusCode;
            Errors = GetErrorContent(response);

            // Kept apart from StatusCode because a timeout can happen with no HTTP response at
            // all.
            _webExceptionStatus = (innerException as WebException)?.Status;
        }

        #endregion constructors

        #region SerializableOverride members

        /// <summary>
        /// Restores the three extra values under the same keys that GetObjectData writes. Renaming
        /// a key on only one side breaks deserialization.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected LiApiException(SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        {
            Errors = info.GetValue("Errors", typeof(LiApiErrors)) as LiApiErrors;
            StatusCode = info.GetValue("StatusCode", typeof(HttpStatusCode?)) as HttpStatusCode?;
            _webExceptionStatus = info.GetValue("_webExceptionStatus", typeof(WebExceptionStatus)) as WebExceptionStatus?;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info,
                StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("Errors", Errors);
            info.AddValue("StatusCode", StatusCode);
            info.AddValue("_webExceptionStatus", _webExceptionStatus);

            base.GetObjectData(info, context);
        }

        #endregion SerializableOverride members

        #region custom implementation

        /// <summary>
        /// Joins the base message and _additionalMessage with a newline, then trims trailing CR and
        /// LF characters, so an empty addition leaves no line break behind. Example: base text
        /// "Upload failed" with errors E1 and E2 gives "Upload failed", "[E1] Bad" and "[E2] Worse"
        /// on three lines.
        /// </summary>
        public override string Message
        {
            get
            {
                return (base.Message + Environment.NewLine + _additionalMessage).TrimEnd(Environment.NewLine.ToCharArray());
            }
        }

        public LiApiErrors Errors { get; }

        public HttpStatusCode? StatusCode { get; }

        private WebExceptionStatus? _webExceptionStatus { get; }

        /// <summary>
        /// True for a transport timeout, or for an HTTP 408 or 504 status. It chooses the timeout
        /// text over the connection-failed text in _additionalMessage.
        /// </summary>
        private bool _isTimeout
        {
            get
            {
                return _webExceptionStatus == WebExceptionStatus.Timeout ||
                        StatusCode == HttpStatusCode.RequestTimeout ||
                        StatusCode == HttpStatusCode.GatewayTimeout;
            }
        }

        /// <summary>
        /// Chooses the text added to Message, and Errors wins when present. LiApiErrors.ToString
        /// never returns null, so content is null only when Errors itself is null. In that case an
        /// inner exception that is not a WebException, or no inner exception, adds nothing. A
        /// WebException adds the timeout or connection-failed resource text.
        /// </summary>
        protected string _additionalMessage
        {
            get
            {
                string content = Errors?.ToString();

                if (content == null)
                {
                    if (!(InnerException is WebException))
                    {
                        return string.Empty;
                    }

                    content = (!_isTimeout) ?
                            Resources.LiApiException_Connection_Failed_Message :
                            Resources.LiApiException_Timeout_Message;
                }

                return content;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against each parsed error code. Returns false when there is
        /// no parsed error array.
        /// </summary>
        public bool ContainsErrorCode(string errorCode)
        {
            return Errors?.errors != null && Errors.errors.Any(error => errorCode == error.errorCode);
        }

        /// <summary>
        /// Parses the response body as JSON into LiApiErrors. Any exception, such as from a body
        /// that is not JSON, is swallowed and the result stays null, so a bad body never stops the
        /// exception from being built.
        /// </summary>
        private static LiApiErrors GetErrorContent(WebResponse response)
        {
            LiApiErrors content = null;
            try
            {
                content = JsonRequestFactory.GetJsonResponse<LiApiErrors>(response, null);
            }
            catch (Exception)
            {
            }

            return content;
        }

        /// <summary>
        /// Shape of the JSON error body: an array of code and description entries under the key
        /// errors.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
        [Serializable]
        [DataContract]
        public class LiApiErrors
        {
            [DataMember]
            public LiApiError[] errors;

            /// <summary>
            /// Skips null entries and writes one "[code] description" line per error, then trims
            /// the last line break. A null array gives an empty string. Example: entries (E1, Bad)
            /// and (E2, Worse) give "[E1] Bad" and "[E2] Worse" on two lines.
            /// </summary>
            public override string ToString()
            {
                return (errors?.Where(error => error != null).Aggregate(string.Empty, (current, error) => current + ("[" + error.errorCode + "] " + error.errorDescription + Environment.NewLine)) ?? string.Empty).TrimEnd(Environment.NewLine.ToCharArray());
            }

            /// <summary>
            /// Constructor for binary deserialization only; DataContract JSON parsing creates
            /// instances without calling constructors.
            /// </summary>
            [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
            protected LiApiErrors(SerializationInfo info,
                    StreamingContext context)
            {
                errors = info.GetValue("errors", typeof(LiApiError[])) as LiApiError[];
            }

            [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
            public void GetObjectData(SerializationInfo info,
                    StreamingContext context)
            {
                if (info == null)
                {
                    throw new ArgumentNullException("info");
                }

                info.AddValue("errors", errors);
            }
        }

        /// <summary>
        /// One code and description pair taken from the error body.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
        [Serializable]
        [DataContract(Name = "errors")]
        public class LiApiError
        {
            [DataMember]
            public string errorCode;

            [DataMember]
            public string errorDescription;

            [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
            protected LiApiError(SerializationInfo info,
                    StreamingContext context)
            {
                errorCode = info.GetValue("errorCode", typeof(string)) as string;
                errorDescription = info.GetValue("errorDescription", typeof(string)) as string;
            }

            [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
            public void GetObjectData(SerializationInfo info,
                    StreamingContext context)
            {
                if (info == null)
                {
                    throw new ArgumentNullException("info");
                }

                info.AddValue("errorCode", errorCode);
                info.AddValue("errorDescription", errorDescription);
            }
        }

        #endregion custom implementation
    }

    /// <summary>
    /// Adds only its type; the message-and-inner constructor goes through the base, so an inner
    /// WebException's response is still parsed.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public class LiApiUserInfoException : LiApiException
    {
        public LiApiUserInfoException(Exception innerException) : this((innerException != null) ? innerException.Message : null, innerException)
        { }

        public LiApiUserInfoException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected LiApiUserInfoException(SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Same construction path as the base; only the type differs.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public class LiApiProductPlanException : LiApiException
    {
        public LiApiProductPlanException(Exception innerException) : this((innerException != null) ? innerException.Message : null, innerException)
        { }

        public LiApiProductPlanException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected LiApiProductPlanException(SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Same construction path as the base; only the type differs.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public class LiApiSubscriptionInfoException : LiApiException
    {
        public LiApiSubscriptionInfoException(Exception innerException) : this((innerException != null) ? innerException.Message : null, innerException)
        { }

        public LiApiSubscriptionInfoException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected LiApiSubscriptionInfoException(SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Same construction path as the base; only the type differs.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public class LiApiBadCredentialsException : LiApiException
    {
        public LiApiBadCredentialsException(Exception innerException) : this((innerException != null) ? innerException.Message : null, innerException)
        { }

        public LiApiBadCredentialsException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected LiApiBadCredentialsException(SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Built only from an inner exception, whose message becomes the base message.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public class LiApiForbiddenException : LiApiException
    {
        public LiApiForbiddenException(Exception ex) : base(ex)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected LiApiForbiddenException(SerializationInfo info,
                    StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Writes OutOfCredits into the serialized data. Deserialization does not read it back; the
        /// property is recomputed from the restored Errors.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info,
                StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("OutOfCredits", OutOfCredits);

            base.GetObjectData(info, context);
        }

        /// <summary>
        /// When the error code is found, the whole message is replaced, dropping both the base text
        /// and the error list.
        /// </summary>
        public override string Message
        {
            get
            {
                return (!OutOfCredits) ? base.Message : _forbiddenMessage;
            }
        }

        /// <summary>
        /// Worked out from Errors on every read, so it is false whenever no error body was parsed.
        /// </summary>
        public bool OutOfCredits { get { return ContainsErrorCode("PB-APIM-ERR-0404"); } }

        /// <summary>
        /// Static, because it depends only on the shared user-info instance and not on this
        /// exception. Example: 3 days 20 hours until the next quota period formats as 3, since Days
        /// drops the partial day.
        /// </summary>
        private static string _forbiddenMessage
        {
            get
            {
                TimeSpan? timeUntilNextRefresh = _timeUntilNextRefresh;

                return !timeUntilNextRefresh.HasValue ?
                    Resources.LiApi_Forbidden_Message_No_Info :
                    string.Format(Resources.LiApi_Forbidden_Message, timeUntilNextRefresh.Value.Days);
            }
        }

        /// <summary>
        /// A null plan, or any exception while reading it, gives null, so building Message never
        /// throws and the no-info text is used.
        /// </summary>
        private static TimeSpan? _timeUntilNextRefresh
        {
            get
            {
                try
                {
                    return CommerceCloudUserInfo.Instance.LiApiPlan?.TimeUntilNextQuotaPeriod;
                }
                catch
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Same construction path as the base; only the type differs.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public class LiApiSubscriptionUpgradeException : LiApiException
    {
        public LiApiSubscriptionUpgradeException(Exception innerException) : this((innerException != null) ? innerException.Message : null, innerException)
        { }

        public LiApiSubscriptionUpgradeException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected LiApiSubscriptionUpgradeException(SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        { }
    }

}
