// Stand-in for EasyLoaderCore.Connection (the native upload engine's server connection): keeps the
// connection the program hands it; ServerOrDSN "O" marks Oracle, "S" an ODBC/SQL Server connection string.
using System;
using System.Data.Common;
using System.Xml.Serialization;

namespace EasyLoaderCore
{
    public class Connection : NotifyBase
    {
        private string _friendlyName;
        private string _connectionString;
        private string _serverOrDSN;
        private bool _hasError;
        private bool _hasWarning;
        private string _errorMessage;

        public Connection()
        {
        }

        public Connection(Connection other)
        {
            if (other != null)
                CopyFrom(other);
        }

        public string FriendlyName
        {
            get => _friendlyName;
            set => Set(ref _friendlyName, value);
        }

        public string ConnectionString
        {
            get => _connectionString;
            set
            {
                if (Set(ref _connectionString, value))
                {
                    OnPropertyChanged(nameof(Dsn));
                    OnPropertyChanged(nameof(Database));
                    OnPropertyChanged(nameof(UserId));
                }
            }
        }

        /// <summary>The option the connection came from: "O" (/OracleConnectionString) or "S" (/ConnectionString).</summary>
        public string ServerOrDSN
        {
            get => _serverOrDSN;
            set
            {
                if (Set(ref _serverOrDSN, value))
                    OnPropertyChanged(nameof(IsOracle));
            }
        }

        [XmlIgnore]
        public bool IsOracle
        {
            get => !string.IsNullOrEmpty(_serverOrDSN) && char.ToUpperInvariant(_serverOrDSN[0]) == 'O';
            set => ServerOrDSN = value ? "O" : "S";
        }

        /// <summary>Kept in memory only; the recent-settings file does not store it.</summary>
        [XmlIgnore]
        public string OraclePassword { get; set; }

        [XmlIgnore]
        public string Dsn => GetPart("DSN");

        [XmlIgnore]
        public string Database => GetPart("DATABASE") ?? GetPart("Initial Catalog");

        [XmlIgnore]
        public string UserId => GetPart("UID") ?? GetPart("User Id");

        /// <summary>Oracle server ("Data Source") inside the connection string.</summary>
        [XmlIgnore]
        public string OracleServer
        {
            get => GetPart("Data Source");
            set => SetPart("Data Source", value);
        }

        /// <summary>Oracle user ("User Id") inside the connection string; "/" means OS authentication.</summary>
        [XmlIgnore]
        public string OracleUserId
        {
            get => GetPart("User Id");
            set => SetPart("User Id", value);
        }

        [XmlIgnore]
        public bool HasError
        {
            get => _hasError;
            set => Set(ref _hasError, value);
        }

        [XmlIgnore]
        public bool HasWarning
        {
            get => _hasWarning;
            set => Set(ref _hasWarning, value);
        }

        [XmlIgnore]
        public string ErrorMessage
        {
            get => _errorMessage;
            set => Set(ref _errorMessage, value);
        }

        internal void ClearStatus()
        {
            HasError = false;
            HasWarning = false;
            ErrorMessage = null;
        }

        internal void SetError(string message)
        {
            ErrorMessage = message;
            HasError = true;
        }

        /// <summary>Copies every kept value from other.</summary>
        public void CopyFrom(Connection other)
        {
            if (other == null)
                return;
            FriendlyName = other.FriendlyName;
            ConnectionString = other.ConnectionString;
            ServerOrDSN = other.ServerOrDSN;
            OraclePassword = other.OraclePassword;
            HasError = other.HasError;
            HasWarning = other.HasWarning;
            ErrorMessage = other.ErrorMessage;
        }

        /// <summary>Takes from other the values this connection lacks.</summary>
        public void Merge(Connection other)
        {
            if (other == null || ReferenceEquals(other, this))
                return;
            if (string.IsNullOrEmpty(FriendlyName))
                FriendlyName = other.FriendlyName;
            if (string.IsNullOrEmpty(ConnectionString))
                ConnectionString = other.ConnectionString;
            if (string.IsNullOrEmpty(ServerOrDSN))
                ServerOrDSN = other.ServerOrDSN;
            if (string.IsNullOrEmpty(OraclePassword))
                OraclePassword = other.OraclePassword;
        }

        private string GetPart(string key)
        {
            if (string.IsNullOrEmpty(_connectionString))
                return null;
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
                return builder.TryGetValue(key, out var value) ? value?.ToString() : null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private void SetPart(string key, string value)
        {
            var builder = new DbConnectionStringBuilder();
            try
            {
                builder.ConnectionString = _connectionString ?? string.Empty;
            }
            catch (ArgumentException)
            {
            }
            if (string.IsNullOrEmpty(value))
                builder.Remove(key);
            else
                builder[key] = value;
            ConnectionString = builder.ConnectionString;
            OnPropertyChanged(nameof(OracleServer));
            OnPropertyChanged(nameof(OracleUserId));
        }

        /// <summary>
        /// Two connections are the same when their connection strings match (ignoring case), or,
        /// with no connection string on either, when their friendly names match.
        /// </summary>
        public static bool operator ==(Connection a, Connection b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;
            if (string.IsNullOrEmpty(a.ConnectionString) && string.IsNullOrEmpty(b.ConnectionString))
                return string.Equals(a.FriendlyName, b.FriendlyName, StringComparison.Ordinal);
            return string.Equals(a.ConnectionString, b.ConnectionString, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(Connection a, Connection b) => !(a == b);

        public override bool Equals(object obj) => obj is Connection other && this == other;

        /// <summary>Constant, because equality follows values that change while the connection is edited.</summary>
        public override int GetHashCode() => 0;

        public override string ToString() => FriendlyName ?? ConnectionString ?? string.Empty;
    }
}
