using System.Diagnostics.CodeAnalysis;

namespace SolmeTix.Maps.Core;

/// <summary>
/// Represents a map view with pins and user location tracking.
/// </summary>
public class MapFrame<T> : ListFrame<T>,
                           IMapFrame<T>,
                           IMapInteractionFrame
    where T : class, IItemVM, IMapPinFrame
{
    /// <summary>
    /// Upper bound for ZoomLevel; ClusterMinZoom stays one below it, at most 19.
    /// </summary>
    public const int MAX_LEVEL = 20;

    #region Properties

    private int _zoomLevel;
    private Location _centerPoint;
    private Location _userLocation;
    private UserTrackingMode _userTrackingMode = UserTrackingMode.None;
    private Action<T>? _mapPinClick;
    private Action<T>? _mapPinLongClick;
    private Action<Location>? _mapClick;
    private Action<Location>? _mapLongClick;
    private LocationRect? _viewPort;
    private double _heightToWidthAspect;
    private bool _isClusteringEnabled;
    private double _clusterRadius = 60.0;
    private int _clusterMinZoom = 18;
    private MapViewportPadding _viewportPadding;

    /// <summary>
    /// Gets the centre of the map view.
    /// </summary>
    [DisallowNull]
    public Location Center
    {
        get => _centerPoint;
        set
        {
            if (_centerPoint == value) return;
            _centerPoint = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// Last known user location (can be refreshed manually or from device).
    /// </summary>
    public Location UserLocation
    {
        get => _userLocation;
        private set
        {
            if (_userLocation == value) return;
            _userLocation = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// Tracking behavior of native map.
    /// </summary>
    public UserTrackingMode UserTrackingMode
    {
        get => _userTrackingMode;
        set
        {
            if (_userTrackingMode == value) return;
            _userTrackingMode = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets the level of zoom for the map view.
    /// </summary>
    public int ZoomLevel
    {
        get => _zoomLevel;
        set
        {
            // Out-of-range values are clamped instead of rejected, e.g. 25 becomes 20 and -3
            // becomes 0, and only a changed clamped value raises PropertyChanged.
            if (value > MAX_LEVEL) value = MAX_LEVEL;
            if (value < 0) value = 0;

            if (_zoomLevel == value) return;
            _zoomLevel = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// The ratio of height to width.
    /// </summary>
    public double HeightToWidthAspect
    {
        // Zero means "not measured yet" and reads as 1, so callers dividing or multiplying by the
        // aspect never get zero.
        get => _heightToWidthAspect != 0 ? _heightToWidthAspect : 1;
        set
        {
            if (_heightToWidthAspect == value) return;
            _heightToWidthAspect = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// This action is triggered when a map pin is clicked.
    /// </summary>
    public Action<T> MapPinClick
    {
        // Never returns null: an unset handler yields a no-op so the explicit interface calls can
        // invoke it unchecked.
        get => _mapPinClick ?? EmptyAction;
        set
        {
            if (_mapPinClick == value) return;
            _mapPinClick = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// This action is triggered when a map pin is long clicked.
    /// </summary>
    public Action<T> MapPinLongClick
    {
        get => _mapPinLongClick ?? EmptyAction;
        set
        {
            if (_mapPinLongClick == value) return;
            _mapPinLongClick = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// This action is triggered when the map is clicked.
    /// </summary>
    public Action<Location> MapClick
    {
        get => _mapClick ?? EmptyAction;
        set
        {
            if (_mapClick == value) return;
            _mapClick = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// Two overloads back the pin and location handler fallbacks; the method group converts to the
    /// matching Action type.
    /// </summary>
    void EmptyAction(T obj)
    {

    }

    void EmptyAction(Location location)
    {

    }

    /// <summary>
    /// This action is triggered when the map is long clicked.
    /// </summary>
    public Action<Location> MapLongClick
    {
        get => _mapLongClick ?? EmptyAction;
        set
        {
            if (_mapLongClick == value) return;
            _mapLongClick = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// Gets the geographic area visible in the current viewport.
    /// </summary>
    public LocationRect? ViewPort
    {
        get => _viewPort;
        set
        {
            if (_viewPort == value) return;
            _viewPort = value;
            FirePropertyChanged();
        }
    }

    Location IMapFrame.UserLocation { get => UserLocation; set => UserLocation = value; }
    /// <summary>
    /// The item is cast without a type check; a non-T item throws InvalidCastException before the
    /// handler runs.
    /// </summary>
    void IMapFrame.MapPinClick(object? item) => MapPinClick((T)item!);

    void IMapFrame.MapPinLongClick(object? item) => MapPinLongClick((T)item!);

    void IMapFrame.MapClick(Location point) => MapClick(point);

    void IMapFrame.MapLongClick(Location point) => MapLongClick(point);

    /// <summary>
    /// Enables platform-side pin clustering for this map collection.
    /// </summary>
    public bool IsClusteringEnabled
    {
        get => _isClusteringEnabled;
        set
        {
            if (_isClusteringEnabled == value) return;
            _isClusteringEnabled = value;
            FirePropertyChanged();
        }
    }

    public double ClusterRadius
    {
        get => _clusterRadius;
        set
        {
            // NaN, infinities, zero and negatives are rejected with an exception rather than
            // clamped, unlike ZoomLevel.
            if (!double.IsFinite(value) || value <= 0)
                throw new ArgumentOutOfRangeException(nameof(value));
            if (_clusterRadius == value) return;
            _clusterRadius = value;
            FirePropertyChanged();
        }
    }

    public int ClusterMinZoom
    {
        get => _clusterMinZoom;
        set
        {
            // Limited to 0 through 19, one below MAX_LEVEL.
            if (value is < 0 or > 19)
                throw new ArgumentOutOfRangeException(nameof(value));
            if (_clusterMinZoom == value) return;
            _clusterMinZoom = value;
            FirePropertyChanged();
        }
    }

    public MapViewportPadding ViewportPadding
    {
        get => _viewportPadding;
        set
        {
            if (_viewportPadding == value) return;
            _viewportPadding = value;
            FirePropertyChanged();
        }
    }

    /// <summary>
    /// Handles clusters separately from individual pin clicks. Returning false preserves default zoom behavior.
    /// </summary>
    public Func<IReadOnlyList<T>, bool>? MapClusterClick { get; set; }

    public event EventHandler<MapCameraRequestEventArgs>? CameraRequested;

    public void FocusOn(Location location)
    {
        // Undefined, non-finite or out-of-range coordinates throw; only latitude -90..90 and
        // longitude -180..180 pass. With no subscriber the request is dropped.
        if (location.Undefined || !double.IsFinite(location.Latitude) || !double.IsFinite(location.Longitude)
            || location.Latitude is < -90 or > 90 || location.Longitude is < -180 or > 180)
            throw new ArgumentOutOfRangeException(nameof(location));
        CameraRequested?.Invoke(this, new MapCameraRequestEventArgs(
            MapCameraRequestKind.Focus,
            location,
            0));
    }

    public void ZoomBy(double delta)
    {
        if (!double.IsFinite(delta))
            throw new ArgumentOutOfRangeException(nameof(delta));
        // A zero delta sends no request; non-finite deltas throw first.
        if (delta == 0) return;
        CameraRequested?.Invoke(this, new MapCameraRequestEventArgs(
            MapCameraRequestKind.Zoom,
            Location.Unknown,
            delta));
    }

    bool IMapInteractionFrame.MapClusterClick(IReadOnlyList<IMapPinFrame> pins)
    {
        ArgumentNullException.ThrowIfNull(pins);
        // Pins are copied into a read-only T array so the handler cannot change the caller's list;
        // a non-T pin throws. With no handler the result is false.
        return MapClusterClick?.Invoke(Array.AsReadOnly(pins.Cast<T>().ToArray())) ?? false;
    }
    #endregion
}
