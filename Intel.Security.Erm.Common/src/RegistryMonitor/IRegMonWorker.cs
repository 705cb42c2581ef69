namespace Intel.Security.Erm.Common.RegistryMonitor
{
  /// <summary>
  /// A common interface for monitoring keys
  /// </summary>
  public interface IRegMonWorker
  {
    /// <summary>
    /// Invokes the monitor start in a separate thread
    /// </summary>
    void StartMonitor();

    /// <summary>
    /// Invokes the monitor to stop
    /// </summary>
    void StopMonitor();

    /// <summary>
    /// This is a unique identifer for the instance, so we can match
    /// </summary>
    string WorkerId { get; }
  }
}
