/// <summary>
/// This defines the different levels of logging to the console: none, error, warn, info, debug, trace
/// </summary>
namespace DigitalOpus.MB.Core
{
    /// <summary>
    /// Ordered from least to most verbose. Unity saves enum fields by value, so reordering members
    /// changes saved settings.
    /// </summary>
    public enum MB2_LogLevel
    {
        /// <summary>No logging</summary>
        none,
        /// <summary>Only logs critical errors</summary>
        error,
        /// <summary>Will log errors and warnings</summary>
        warn,
        /// <summary>Logs errors, warnings and adds a trace to some messages that helps make debugging errors easier</summary>
        info,
        /// <summary>verbose logging of what the script is doing, useful for diagnosing problems</summary>
        debug,
        /// <summary>Most verbose debug logging</summary>
        trace
    }
}
