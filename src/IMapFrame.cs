using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace SolmeTix.Maps.Core;

/// <summary>
/// Represents immediate map behavior and state. Concrete list frames apply the mode transitions.
/// </summary>
public interface IMapFrame : IListFrame, INotifyPropertyChanged
{
    /// <summary>
    /// Gets how the native map view follows the device location.
    /// </summary>
    UserTrackingMode UserTrackingMode { get; }

    /// <summary>
    /// Gets the current user location. The map control observes changes and applies Location.
    /// </summary>
    [DisallowNull]
    Location UserLocation { get; set; }

    /// <summary>
    /// Gets the center of the map viewport. The map control observes changes and applies Location.
    /// </summary>
    [DisallowNull]
    Location Center { get; set; }
    /// <summary>
    /// Gets the zoom value for this view. The map control observes changes and applies the zoom.
    /// </summary>
    int ZoomLevel { get; set; }
    /// <summary>
    /// Gets the map height to width aspect. The map control observes changes and applies the aspect.
    /// </summary>
    double HeightToWidthAspect { get; set; }
    /// <summary>
    /// Gets the geographic area visible in the viewport.
    /// </summary>
    LocationRect? ViewPort { get; set; }

    /// <summary>
    /// The map control passes the pin's item untyped; MapFrame casts it to its pin type, so passing
    /// any other type throws.
    /// </summary>
    void MapPinClick(object? item);
    void MapPinLongClick(object? item);
    /// <summary>
    /// Raised with the geographic point that was tapped; MapFrame runs a no-op when no handler is
    /// set.
    /// </summary>
    void MapClick(Location point);
    void MapLongClick(Location point);
}
