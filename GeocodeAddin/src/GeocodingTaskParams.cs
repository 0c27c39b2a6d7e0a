/*
 * Carries the settings for one geocoding run: input and output column mappings, table paths,
 * output table, mode, level, match mode, batch size, and point, transaction and update flags. It
 * also holds results written back, such as HasError, ResultMessage and NumberOfRecordsGeocoded.
 * The class has no logic of its own. The GeocodeRequest constructor reads its AddressStyle and
 * GeocodeLevel to choose which mapped columns to copy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using GeocodeAddin.Model;
using TeltaTro.Data;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using GeocodeAddin.Properties;

namespace GeocodeAddin
{
    public class GeocodingTaskParams
    {
        public GeocodeRequest InputTableColGeocodeRequestMapping { get; set; }
        public GeocodeResponse OutputTableCoGeocodelResponseMapping { get; set; }
        public bool UpdateTable { get; set; }
        public GeocodeModesEnum GeoCodeMode { get; set; }
        public GeocodeLevelsEnum GeocodeLevel { get; set; }
        public DataFormat OutputTableFormat { get; set; }
        public bool UseTransaction { get; set; }
        public RecordsToGeocodeOptions RecordsToGeocodeOptions { get; set; }
        public Tuple<string[], string> QueryTableInfo { get; set; }
        public string InputTablePath { get; set; }
        public string InputTableAlias { get; set; }
        /// <summary>
        /// Each instance gets fresh GUID strings at construction. They never change afterwards
        /// because neither property has a setter.
        /// </summary>
        public string InputGuid { get; } = Guid.NewGuid().ToString();
        public string OutputGuid { get; } = Guid.NewGuid().ToString();
        public ITable OutputTable { get; set; }
        public MatchModes MatchMode { get; set; }
        public Cases OutputDataCase { get; set; }
        public long NumberOfRecords { get; set; }
        public bool CreatePoints { get; set; }
        public bool OverwritePoints { get; set; }
        public bool HasError { get; set; }
        public string ResultMessage { get; set; } = string.Empty;
        public string OutputTableCordSys { get; set; }
        public string OutputTableCordSysName { get; set; }
        public bool IsMultiCountry { get; set; }
        public string CountryCode { get; set; }
        /// <summary>
        /// This can be set only from inside this assembly.
        /// </summary>
        public bool IsServiceLiApi { get; internal set; }
        public int NumberOfRecordsGeocoded { get; set; }

        public ICommand RevertOutputCommand { get; set; }
        public ICommand CommitOutputCommand { get; set; }

        /// <summary>
        /// This is 50 unless a caller assigns another value.
        /// </summary>
        public int BatchSize { get; set; } = 50;
        public string ServiceName { get; set; }
        public AddressStyleOptions AddressStyle { get; set; }
        public bool ConcatenateAddress { get; set; }
    }
}
