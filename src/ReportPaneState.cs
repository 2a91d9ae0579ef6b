namespace Shock
{


  /// <summary>
  /// Represents the state in which the Daily Report panel is.
  /// </summary>
  enum ReportPaneState
  {
    /// <summary>
    /// Report is loading.
    /// </summary>
    Loading,

    /// <summary>
    /// There was an error when loading the report.
    /// </summary>
    Error,

    /// <summary>
    /// Report has been loaded successfully and is being displayed.
    /// </summary>
    DisplayingReport
  }
}
