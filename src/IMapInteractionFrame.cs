namespace SolmeTix.Maps.Core;

/// <summary>
/// Requests map actions that must be performed by the concrete platform map implementation.
/// </summary>
public interface IMapInteractionFrame : IMapFrame
{
    /// <summary>
    /// Clustering applies only when this is true; a pin implementing IClusterableMapPinFrame can
    /// still opt out.
    /// </summary>
    bool IsClusteringEnabled { get; }
    double ClusterRadius { get; }
    int ClusterMinZoom { get; }
    MapViewportPadding ViewportPadding { get; }
    /// <summary>
    /// Raised for FocusOn and ZoomBy so the platform map performs the camera move.
    /// </summary>
    event EventHandler<MapCameraRequestEventArgs>? CameraRequested;

    void FocusOn(Location location);
    void ZoomBy(double delta);
    /// <summary>
    /// Returns true when the cluster click was handled; false keeps the default zoom behaviour.
    /// </summary>
    bool MapClusterClick(IReadOnlyList<IMapPinFrame> pins);
}
