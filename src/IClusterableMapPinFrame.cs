namespace SolmeTix.Maps.Core;

/// <summary>
/// Allows a specific pin to opt out of clustering while its owning list enables it.
/// </summary>
public interface IClusterableMapPinFrame : IMapPinFrame
{
    /// <summary>
    /// Read only when the owning list enables clustering; false keeps this pin out of clusters.
    /// </summary>
    bool IsClusteringEnabled { get; }
}
