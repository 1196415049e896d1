/*
 * Immutable payload of a camera request raised through CameraRequested: FocusOn fills Location
 * with a zero delta, and ZoomBy fills ZoomDelta with Location.Unknown.
 */
namespace SolmeTix.Maps.Core;

public sealed class MapCameraRequestEventArgs : EventArgs
{
    public MapCameraRequestKind Kind { get; }
    public Location Location { get; }
    public double ZoomDelta { get; }

    internal MapCameraRequestEventArgs(
        MapCameraRequestKind kind,
        Location location,
        double zoomDelta)
    {
        Kind = kind;
        Location = location;
        ZoomDelta = zoomDelta;
    }
}
