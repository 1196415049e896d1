namespace SolmeTix.Maps.Core;

/// <summary>
/// Read by the native map to decide whether the device location is shown or followed.
/// </summary>
public enum UserTrackingMode
{
    /// <summary>
    /// No special behavior.
    /// </summary>
    None,
    /// <summary>
    /// Visualize the user's current location.
    /// </summary>
    Visualize,
    /// <summary>
    /// Follow the user's current location.
    /// </summary>
    Follow,
}
