using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using GeocodeAddin.Model;
using GeocodeAddin.Properties;
using Newtonsoft.Json;
using TeltaTro.Data;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.MiGeocode;
using TeltaTro.MelsaNex.RensaVio;
using TeltaTro.Types.Data;

namespace GeocodeAddin.ViewModel
{
  /// <summary>
  /// Drives the geocoding panel: the input table and its column mapping, the geocoding options, and the run.
  /// A run reads the input rows, sends them in batches to the geocode service, writes each answer into the
  /// mapped output columns and, when asked, creates a point for it. Between batches the run waits while paused
  /// and stops when cancelled; the output edits stay pending until committed or reverted.
  /// </summary>
  public class GeoCodeControlViewModel : INotifyPropertyChanged
  {
    /// <summary>Name of the file, in the temp folder, that holds the column-name guesses.</summary>
    public const string FieldPreferencesFileName = "GeocodeFieldPreferences.xml";

    private readonly PauseTokenSource _pauseTokenSource = new PauseTokenSource();
    private CancellationTokenSource _cancellationTokenSource;
    private GeoCodeTable _selectedInputTable;
    private GeocodeLevelsEnum _geocodeLevel = GeocodeLevelsEnum.Address;
    private AddressStyleOptions _addressStyle = AddressStyleOptions.Multiline;
    private RecordsToGeocodeOptions _recordsToGeocode = RecordsToGeocodeOptions.AllRecords;
    private MatchModes _matchMode = MatchModes.Close;
    private Cases _outputDataCase;
    private bool _createPoints;
    private bool _isBusy;
    private string _status = string.Empty;
    private GeocodingTaskParams _lastRun;
    private string _activePanel = "Main";

    public GeoCodeControlViewModel()
    {
      _outputDataCase = Settings.Default.DT_OUTPUT_DATA_CASE;
      _createPoints = Settings.Default.DT_CREATE_POINTS;

      GeocodeCommand = new DelegateCommand(p => StartGeocode(), p => !IsBusy && SelectedInputTable != null);
      PauseCommand = new DelegateCommand(p => IsPaused = true, p => IsBusy && !IsPaused);
      ResumeCommand = new DelegateCommand(p => IsPaused = false, p => IsPaused);
      CancelCommand = new DelegateCommand(p => Cancel(), p => IsBusy);
      CommitOutputCommand = new DelegateCommand(p => EndEdits(true), p => _lastRun != null && !IsBusy);
      RevertOutputCommand = new DelegateCommand(p => EndEdits(false), p => _lastRun != null && !IsBusy);
      ShowPanelCommand = new DelegateCommand(p => ActivePanel = p as string ?? "Main");

      // The table list comes from the host's catalog; without a host (no add-in started) it stays empty.
      if (MiApplication.MiApp != null)
      {
        MiTableListManager.Instance.Init();
        foreach (var table in MiTableListManager.Instance.TableList)
          InputTables.Add(table);
        MiTableListManager.Instance.TableAddRemoveEvent += OnTableAddRemove;
        MiTableListManager.Instance.TableSelectionChangedEvent += OnTableSelectionChanged;
      }
    }

    #region Bindable state

    public ObservableCollection<GeoCodeTable> InputTables { get; } = new ObservableCollection<GeoCodeTable>();

    /// <summary>Column names of the input table, the empty-field entry first.</summary>
    public FieldsCollection InputFields { get; } = new FieldsCollection();

    /// <summary>Column names of the output table, the empty-field entry first.</summary>
    public FieldsCollection OutputFields { get; } = new FieldsCollection();

    public GeocodeLevelCollection GeocodeLevels => GeoCodeLevelsProvider.GetLevels();

    /// <summary>Which input column feeds each request field (column names, not values).</summary>
    public GeocodeRequest InputMapping { get; private set; } = new GeocodeRequest();

    /// <summary>Which output column receives each answer field (column names, not values).</summary>
    public GeocodeResponse OutputMapping { get; private set; } = new GeocodeResponse();

    public GeoCodeTable SelectedInputTable
    {
      get { return _selectedInputTable; }
      set
      {
        if (value == _selectedInputTable) return;
        _selectedInputTable = value;
        OnPropertyChanged();
        OnPropertyChanged(nameof(TotalRecords));
        LoadFields(value?.Table);
        RaiseCommandsChanged();
      }
    }

    /// <summary>Number of rows in the input table.</summary>
    public int TotalRecords => SelectedInputTable?.Table?.RowCount() ?? 0;

    /// <summary>The panel shown: "Main", "InputOutput" (the column mapping) or "Options"; ShowPanelCommand switches it.</summary>
    public string ActivePanel
    {
      get { return _activePanel; }
      set { _activePanel = value; OnPropertyChanged(); }
    }

    /// <summary>The table the answers go to; null writes them back into the input table.</summary>
    public ITable OutputTable { get; set; }

    public string CountryCode { get; set; }
    public bool IsMultiCountry { get; set; }

    public GeocodeLevelsEnum GeocodeLevel
    {
      get { return _geocodeLevel; }
      set { _geocodeLevel = value; OnPropertyChanged(); }
    }

    public AddressStyleOptions AddressStyle
    {
      get { return _addressStyle; }
      set { _addressStyle = value; OnPropertyChanged(); }
    }

    public RecordsToGeocodeOptions RecordsToGeocode
    {
      get { return _recordsToGeocode; }
      set { _recordsToGeocode = value; OnPropertyChanged(); }
    }

    public MatchModes MatchMode
    {
      get { return _matchMode; }
      set { _matchMode = value; OnPropertyChanged(); }
    }

    public Cases OutputDataCase
    {
      get { return _outputDataCase; }
      set { _outputDataCase = value; Settings.Default.DT_OUTPUT_DATA_CASE = value; OnPropertyChanged(); }
    }

    public bool CreatePoints
    {
      get { return _createPoints; }
      set { _createPoints = value; Settings.Default.DT_CREATE_POINTS = value; OnPropertyChanged(); }
    }

    public int BatchSize { get; set; } = 50;

    public bool IsBusy
    {
      get { return _isBusy; }
      private set { _isBusy = value; OnPropertyChanged(); RaiseCommandsChanged(); }
    }

    public bool IsPaused
    {
      get { return _pauseTokenSource.IsPaused; }
      set
      {
        _pauseTokenSource.IsPaused = value;
        if (value) Status = Resources.Geocode_Paused;
        OnPropertyChanged();
        RaiseCommandsChanged();
      }
    }

    public string Status
    {
      get { return _status; }
      private set { _status = value; OnPropertyChanged(); }
    }

    /// <summary>The run last started (its counts, error and result message).</summary>
    public GeocodingTaskParams LastRun => _lastRun;

    public ICommand GeocodeCommand { get; }
    public ICommand PauseCommand { get; }
    public ICommand ResumeCommand { get; }
    public ICommand CancelCommand { get; }
    public ICommand CommitOutputCommand { get; }
    public ICommand RevertOutputCommand { get; }
    public ICommand ShowPanelCommand { get; }

    #endregion

    #region Table list

    private void OnTableAddRemove(object sender, TableActionEventAgrs e)
    {
      DispatchService.Invoke(() =>
      {
        switch (e.ActionType)
        {
          case TableActionType.TableAdded:
            if (!InputTables.Contains(e.Table)) InputTables.Add(e.Table);
            break;
          case TableActionType.TableRemoved:
            InputTables.Remove(e.Table);
            if (SelectedInputTable == e.Table) SelectedInputTable = null;
            break;
          case TableActionType.TableUpdated:
            if (SelectedInputTable == e.Table) OnPropertyChanged(nameof(SelectedInputTable));
            break;
        }
      });
    }

    private void OnTableSelectionChanged(object sender, GeoCodeTable table)
    {
      if (table == SelectedInputTable)
        OnPropertyChanged(nameof(SelectedInputTable));
    }

    /// <summary>
    /// Lists the table's columns and maps each request field to the first column whose name matches one of
    /// the saved guesses (IOFieldPreferencesSerializer); unmatched fields map to the empty-field entry.
    /// </summary>
    private void LoadFields(ITable table)
    {
      InputFields.Clear();
      InputFields.Add(Resources.EmptyField_Text);
      InputMapping = new GeocodeRequest();
      OutputFields.Clear();
      OutputFields.Add(Resources.EmptyField_Text);
      OutputMapping = new GeocodeResponse();
      var output = OutputTable ?? table;
      if (table != null)
      {
        foreach (var column in table.Columns)
          InputFields.Add(column.Name);
        foreach (var column in output.Columns)
          OutputFields.Add(column.Name);

        var preferences = IOFieldPreferencesSerializer.Read(Path.Combine(GartaTixTempFolder(), FieldPreferencesFileName));
        var inputPreferences = preferences.InputTableFieldPreferences;
        if (inputPreferences != null)
        {
          InputMapping.AddressLine1 = Guess(table, inputPreferences.Address);
          InputMapping.AddressLine2 = Guess(table, inputPreferences.Address2);
          InputMapping.Municipality = Guess(table, inputPreferences.CityOrTown);
          InputMapping.CountrySubdivision = Guess(table, inputPreferences.StateOrProvince);
          InputMapping.PostalCode = Guess(table, inputPreferences.PostalCode);
          InputMapping.Country = Guess(table, inputPreferences.Country);
        }
        // Only the columns that receive the location and result are guessed, so that no input address column
        // is overwritten unless the user maps it.
        var outputPreferences = preferences.OutputTableFieldPreferences;
        if (outputPreferences != null)
        {
          OutputMapping.ResultCode = Guess(output, outputPreferences.ResultCode);
          OutputMapping.Latitude = Guess(output, outputPreferences.Latitude);
          OutputMapping.Longitude = Guess(output, outputPreferences.Longitude);
        }
      }
      OnPropertyChanged(nameof(InputMapping));
      OnPropertyChanged(nameof(OutputMapping));
    }

    private static string Guess(ITable table, IEnumerable<string> names)
    {
      var column = names?.Select(n => table.Columns.FirstOrDefault(c => string.Equals(c.Name, n, StringComparison.OrdinalIgnoreCase)))
        .FirstOrDefault(c => c != null);
      return column != null ? column.Name : Resources.EmptyField_Text;
    }

    /// <summary>The add-in's temp folder (SessionInfo(7)) once it has started, else the system temp folder.</summary>
    private static string GartaTixTempFolder()
    {
      return MiApplication.MiApp != null && !string.IsNullOrEmpty(GartaTixAddInBase.TempFolderPath) ? GartaTixAddInBase.TempFolderPath : Path.GetTempPath();
    }

    #endregion

    #region Run

    private async void StartGeocode()
    {
      if (SelectedInputTable == null)
      {
        Status = Resources.Geocode_NoInputTable;
        return;
      }
      await RunGeocodeAsync(CreateTaskParams(SelectedInputTable.Table), SelectedInputTable.Table);
    }

    /// <summary>The settings of a run over the table, from the panel's current choices.</summary>
    public GeocodingTaskParams CreateTaskParams(ITable inputTable)
    {
      return new GeocodingTaskParams
      {
        InputTableColGeocodeRequestMapping = InputMapping,
        OutputTableCoGeocodelResponseMapping = OutputMapping,
        InputTableAlias = inputTable?.Alias,
        InputTablePath = inputTable?.FullPath,
        OutputTable = OutputTable ?? inputTable,
        UpdateTable = OutputTable == null || OutputTable == inputTable,
        OutputTableFormat = (OutputTable ?? inputTable)?.DataFormat ?? DataFormat.Unknown,
        GeoCodeMode = GeocodeModesEnum.Geocode,
        GeocodeLevel = GeocodeLevel,
        AddressStyle = AddressStyle,
        RecordsToGeocodeOptions = RecordsToGeocode,
        MatchMode = MatchMode,
        OutputDataCase = OutputDataCase,
        CreatePoints = CreatePoints,
        CountryCode = CountryCode,
        IsMultiCountry = IsMultiCountry,
        IsServiceLiApi = true,
        UseTransaction = true,
        BatchSize = BatchSize,
        RevertOutputCommand = RevertOutputCommand,
        CommitOutputCommand = CommitOutputCommand
      };
    }

    /// <summary>
    /// Geocodes the rows of the input table with the run's settings. Returns false, with HasError and
    /// ResultMessage set, when a mapped column is missing or the service fails; a cancelled run returns
    /// true with the rows done so far written.
    /// </summary>
    public async Task<bool> RunGeocodeAsync(GeocodingTaskParams taskParams, ITable inputTable)
    {
      _lastRun = taskParams;
      var outputTable = taskParams.OutputTable ?? inputTable;
      taskParams.HasError = false;
      taskParams.NumberOfRecordsGeocoded = 0;

      string error = FindMissingColumn(taskParams.InputTableColGeocodeRequestMapping, inputTable, Resources.Geocode_MissingInputColumn)
                     ?? FindMissingColumn(taskParams.OutputTableCoGeocodelResponseMapping, outputTable, Resources.Geocode_MissingOutputColumn);
      if (error != null)
        return Fail(taskParams, error);

      _cancellationTokenSource = new CancellationTokenSource();
      var cancel = _cancellationTokenSource.Token;
      var pause = _pauseTokenSource.Token;
      IsBusy = true;
      try
      {
        var features = DispatchService.Invoke(() => inputTable.GetFeatures(taskParams.RecordsToGeocodeOptions == RecordsToGeocodeOptions.SelectedRecords));
        taskParams.NumberOfRecords = features.Count;
        int batchSize = taskParams.BatchSize > 0 ? taskParams.BatchSize : 50;
        var constraints = CreateConstraints(taskParams);
        string symbol = Settings.Default.DT_SYMBOL;

        for (int start = 0; start < features.Count; start += batchSize)
        {
          await pause.WaitWhilePausedAsync();
          if (cancel.IsCancellationRequested)
            break;

          var batch = features.Skip(start).Take(batchSize).ToList();
          var requests = batch.Select(f => CreateRequest(taskParams, f)).ToList();
          var responses = await Task.Run(() => SendBatch(requests, constraints)).ConfigureAwait(false);

          DispatchService.Invoke(() =>
          {
            for (int i = 0; i < batch.Count; i++)
              WriteResponse(taskParams, inputTable, outputTable, batch[i], i < responses.Count ? responses[i] : null, symbol);
          });
          Status = string.Format(Resources.Geocode_Progress, taskParams.NumberOfRecordsGeocoded, taskParams.NumberOfRecords);
        }

        taskParams.ResultMessage = cancel.IsCancellationRequested
          ? string.Format(Resources.Geocode_Cancelled, taskParams.NumberOfRecordsGeocoded, taskParams.NumberOfRecords)
          : string.Format(Resources.Geocode_Progress, taskParams.NumberOfRecordsGeocoded, taskParams.NumberOfRecords);
        Status = taskParams.ResultMessage;
        return true;
      }
      catch (Exception ex) when (!(ex is OutOfMemoryException))
      {
        return Fail(taskParams, string.Format(Resources.Geocode_ServiceError, ex.Message));
      }
      finally
      {
        IsBusy = false;
      }
    }

    public void Cancel()
    {
      _cancellationTokenSource?.Cancel();
      // A paused run must get past its wait to see the cancellation.
      if (IsPaused) IsPaused = false;
    }

    private bool Fail(GeocodingTaskParams taskParams, string message)
    {
      taskParams.HasError = true;
      taskParams.ResultMessage = message;
      Status = message;
      return false;
    }

    /// <summary>The first column the mapping names that the table lacks, as a message; null when all are there.</summary>
    private static string FindMissingColumn(object mapping, ITable table, string format)
    {
      if (mapping == null || table == null)
        return null;
      foreach (var column in MappedColumns(mapping).Select(m => m.Value))
      {
        if (!table.Columns.Any(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase)))
          return string.Format(format, column, table.Alias);
      }
      return null;
    }

    /// <summary>The string properties of a mapping that name a column: (property, column name).</summary>
    private static IEnumerable<KeyValuePair<PropertyInfo, string>> MappedColumns(object mapping)
    {
      var contract = mapping is IGeocodeRequest ? typeof(IGeocodeRequest) : typeof(IGeocodeResponse);
      foreach (var property in contract.GetProperties().Where(p => p.PropertyType == typeof(string)))
      {
        var column = property.GetValue(mapping) as string;
        if (!string.IsNullOrEmpty(column) && column != Resources.EmptyField_Text)
          yield return new KeyValuePair<PropertyInfo, string>(property, column);
      }
    }

    private static GeocodeRequest CreateRequest(GeocodingTaskParams taskParams, Feature feature)
    {
      var request = new GeocodeRequest(taskParams.InputTableColGeocodeRequestMapping, feature, taskParams);
      if (!taskParams.IsMultiCountry && !string.IsNullOrEmpty(taskParams.CountryCode))
        request.Country = taskParams.CountryCode;
      return request;
    }

    private static GeocodeConstriants CreateConstraints(GeocodingTaskParams taskParams)
    {
      var constraints = new GeocodeConstriants
      {
        MixedCase = taskParams.OutputDataCase == Cases.Mixed,
        CloseMatchesOnly = taskParams.MatchMode != MatchModes.Relaxed,
        MatchMode = taskParams.MatchMode.ToString().ToUpperInvariant(),
        GeocodeType = (int)(taskParams.GeocodeLevel == GeocodeLevelsEnum.Basic
          ? GeocodeConstriants.GeocodeTypeEnum.MATCH_POSTCODE
          : GeocodeConstriants.GeocodeTypeEnum.MATCH_ADDRESS)
      };
      if (taskParams.MatchMode == MatchModes.Exact)
      {
        constraints.MustMatchAddressNumber = true;
        constraints.MustMatchMainAddress = true;
        constraints.MustMatchPostalCode = true;
      }
      if (taskParams.GeocodeLevel == GeocodeLevelsEnum.Best)
      {
        constraints.FallbackToPostal = true;
        constraints.FallbackToGeographic = true;
      }
      return constraints;
    }

    /// <summary>
    /// Posts one batch to the geocode service (LiApiGeocodeRequestFactory; the address comes from the
    /// commerceCloudSection setting) and gives one answer per request, in order; null where nothing matched.
    /// </summary>
    private static IList<GeocodeResponse> SendBatch(IList<GeocodeRequest> requests, GeocodeConstriants constraints)
    {
      var body = new GeocodeServiceRequest { Preferences = constraints, Addresses = requests };
      var factory = new LiApiGeocodeRequestFactory(body, LiApiGeocodeRequestFactory.ServiceLevel.Basic);
      var parent = MiApplication.MiApp?.MainHwnd ?? IntPtr.Zero;
      using (HttpWebResponse response = CredentialManager.DefaultCredentialManager.MakeRequest(parent, factory))
      {
        var answer = JsonRequestFactory.GetJsonResponse<GeocodeServiceResponse>(response);
        return (answer?.Responses ?? new List<GeocodeServiceResult>())
          .Select(r => r?.Candidates?.FirstOrDefault()).ToList();
      }
    }

    /// <summary>Writes one answer into the output columns the mapping names, and its point when asked.</summary>
    private static void WriteResponse(GeocodingTaskParams taskParams, ITable inputTable, ITable outputTable, Feature feature, GeocodeResponse response, string symbol)
    {
      var mapping = taskParams.OutputTableCoGeocodelResponseMapping;
      var target = outputTable == inputTable ? feature : new Feature(0, null);
      bool matched = response != null;
      if (mapping != null)
      {
        foreach (var pair in MappedColumns(mapping))
        {
          string value;
          if (pair.Key.Name == nameof(IGeocodeResponse.Longitude))
            value = response == null ? null : response.Longitude ?? response.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
          else if (pair.Key.Name == nameof(IGeocodeResponse.Latitude))
            value = response == null ? null : response.Latitude ?? response.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
          else
            value = response == null ? null : pair.Key.GetValue(response) as string;
          target[pair.Value] = ApplyCase(value ?? string.Empty, taskParams.OutputDataCase);
        }
      }
      if (outputTable == inputTable)
        outputTable.UpdateFeature(target);
      else
        outputTable.InsertFeature(target);

      if (matched)
      {
        taskParams.NumberOfRecordsGeocoded++;
        if (taskParams.CreatePoints && MiApplication.MiApp != null)
        {
          // The point takes the current symbol style, set from the saved symbol first.
          if (!string.IsNullOrEmpty(symbol))
            MiApplication.MiApp.RunMapBasicCommand("Set Style " + symbol);
          MiApplication.MiApp.RunMapBasicCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture,
            "Update {0} Set Obj = CreatePoint({1}, {2}) Where RowID = {3}", outputTable.Alias, Coordinate(response.Longitude, response.X),
            Coordinate(response.Latitude, response.Y), target.RowId));
        }
      }
    }

    /// <summary>The coordinate given as text, else the numeric one.</summary>
    private static double Coordinate(string text, double value)
    {
      double parsed;
      return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsed) ? parsed : value;
    }

    private static string ApplyCase(string value, Cases outputCase)
    {
      switch (outputCase)
      {
        case Cases.Upper: return value.ToUpperInvariant();
        case Cases.Lower: return value.ToLowerInvariant();
        default: return value;
      }
    }

    /// <summary>Commits or reverts the pending output of the last run, then keeps the panel settings.</summary>
    private void EndEdits(bool commit)
    {
      var table = _lastRun?.OutputTable;
      if (table == null) return;
      DispatchService.Invoke(() =>
      {
        if (commit) table.Commit();
        else table.Revert();
      });
      Settings.Default.Save();
      RaiseCommandsChanged();
    }

    private void RaiseCommandsChanged()
    {
      // Buttons listen to CanExecuteChanged, so it is raised on the UI thread.
      DispatchService.Invoke(() =>
      {
        foreach (var command in new[] { GeocodeCommand, PauseCommand, ResumeCommand, CancelCommand, CommitOutputCommand, RevertOutputCommand })
          (command as DelegateCommand)?.RaiseCanExecuteChanged();
      });
    }

    #endregion

    #region Service messages

    /// <summary>Body of a geocode request: the matching preferences and the addresses.</summary>
    private class GeocodeServiceRequest
    {
      [JsonProperty("preferences")] public IGeocodeConstraints Preferences { get; set; }
      [JsonProperty("addresses")] public IList<GeocodeRequest> Addresses { get; set; }
    }

    /// <summary>Answer of the geocode service: one result per address, in order.</summary>
    private class GeocodeServiceResponse
    {
      [JsonProperty("responses")] public List<GeocodeServiceResult> Responses { get; set; }
    }

    private class GeocodeServiceResult
    {
      [JsonProperty("status")] public string Status { get; set; }
      [JsonProperty("candidates")] public List<GeocodeResponse> Candidates { get; set; }
    }

    #endregion

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
