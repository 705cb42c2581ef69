namespace Intel.Security.Erm.Common.Configuration
{
  /// <summary>
  /// A simple interface which can be used to help display well known configuration dialogs for IPC calls.
  /// </summary>
  public interface IConfigurationAction
  {
    /// <summary>
    /// Shows the configuration.
    /// </summary>
    /// <param name="AppConfigID">The configuration ID.</param>
    void ShowConfiguration(string AppConfigID);

    /// <summary>
    /// Shows the configuration dialog.
    /// </summary>
    /// <param name="AppConfigID">The configuration ID.</param>
    void ShowConfigurationDialog(string AppConfigID);

    /// <summary>
    /// Resets the configuration.
    /// </summary>
    /// <param name="AppConfigID">The configuration ID.</param>
    void ResetConfiguration(string AppConfigID);

    /// <summary>
    /// Resets the configuration for all components.
    /// </summary>
    void ResetConfigurationAll();
  }
}
