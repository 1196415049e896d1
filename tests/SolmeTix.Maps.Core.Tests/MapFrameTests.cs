/*
 * Checks MapFrame<T> through its typed members and through its IMapFrame, IMapInteractionFrame and
 * IListFrame views. Each test builds a new frame and records what the frame raises into a list:
 * property names, collection actions, camera requests or handler calls. It then asserts their
 * order and values. The tests cover change-only notification, clamping, rejected settings that
 * leave the old value in place, casting of untyped click and cluster arguments, camera request
 * checks and the registration of types by name when the module loads.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using SolmeTix.Trimming;
using Xunit;

namespace SolmeTix.Maps.Core.Tests;

public class MapFrameTests
{
    /// <summary>
    /// The caller's pin view-model.
    /// </summary>
    public class TestPin : IItemVM, IClusterableMapPinFrame
    {
        public Location Location { get; init; }
        public string? Title { get; init; }
        public string? Subtitle => null;
        public bool IsClusteringEnabled => true;
        public event PropertyChangedEventHandler? PropertyChanged { add { } remove { } }
    }

    /// <summary>
    /// OtherPin is a subclass, so a MapFrame&lt;OtherPin&gt; can be handed a TestPin that is not an
    /// OtherPin, which gives the failed-cast case.
    /// </summary>
    public class OtherPin : TestPin
    {
    }

    private static readonly Location Oslo = new(59.91, 10.75);

    /// <summary>
    /// The returned list keeps filling after the call, so only events raised after subscribing are
    /// recorded.
    /// </summary>
    private static List<string?> Changes(INotifyPropertyChanged frame)
    {
        var names = new List<string?>();
        frame.PropertyChanged += (_, e) => names.Add(e.PropertyName);
        return names;
    }

    [Fact]
    public void ViewportStateIsKeptAndNotifiedOnlyOnChange()
    {
        var frame = new MapFrame<TestPin>();
        IMapFrame map = frame;
        var names = Changes(frame);
        var area = new LocationRect(60, 10, 59, 11);

        // The second pass sets equal values, and the expected list holds each name once, which
        // shows that an unchanged value raises nothing.
        for (var i = 0; i < 2; i++)
        {
            map.Center = Oslo;
            map.ZoomLevel = 12;
            map.HeightToWidthAspect = 1.5;
            map.ViewPort = area;
        }

        Assert.Equal(new[] { "Center", "ZoomLevel", "HeightToWidthAspect", "ViewPort" }, names);
        Assert.Equal((Oslo, 12, 1.5, area), (map.Center, map.ZoomLevel, map.HeightToWidthAspect, map.ViewPort));
    }

    [Fact]
    public void ZoomLevelClampsAndAspectReadsOneUntilMeasured()
    {
        var frame = new MapFrame<TestPin>();
        // Before any value is set, the aspect reads 1.
        Assert.Equal(1, frame.HeightToWidthAspect);

        // 25 is above MAX_LEVEL and is stored clamped to it.
        frame.ZoomLevel = 25;
        Assert.Equal(MapFrame<TestPin>.MAX_LEVEL, frame.ZoomLevel);
        var names = Changes(frame);
        // 30 clamps to the same maximum, so the value does not change and no event is raised.
        frame.ZoomLevel = 30;
        Assert.Empty(names);

        frame.ZoomLevel = -3;
        Assert.Equal(0, frame.ZoomLevel);
    }

    [Fact]
    public void UserLocationIsSetThroughTheInterfaceAndTrackingModeIsKept()
    {
        var frame = new MapFrame<TestPin>();
        var names = Changes(frame);

        ((IMapFrame)frame).UserLocation = Oslo;
        frame.UserTrackingMode = UserTrackingMode.Follow;

        Assert.Equal(Oslo, frame.UserLocation);
        Assert.Equal(UserTrackingMode.Follow, ((IMapFrame)frame).UserTrackingMode);
        Assert.Equal(new[] { "UserLocation", "UserTrackingMode" }, names);
    }

    [Fact]
    public void PinsReachTheControlAndChangesAreReported()
    {
        var frame = new MapFrame<TestPin>();
        var pin = new TestPin { Location = Oslo };
        // The untyped view must report changes, so the test casts it to INotifyCollectionChanged.
        var items = ((IListFrame)frame).Items;
        var actions = new List<NotifyCollectionChangedAction>();
        ((INotifyCollectionChanged)items).CollectionChanged += (_, e) => actions.Add(e.Action);

        frame.Items.Add(pin);
        Assert.Same(pin, Assert.Single(items.Cast<object>()));
        frame.Items.Remove(pin);

        Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, actions);
    }

    [Fact]
    public void ClicksReachTheirHandlers()
    {
        var frame = new MapFrame<TestPin>();
        IMapFrame map = frame;
        var pin = new TestPin();
        var seen = new List<object>();
        // Each tuple records which handler fired and with what argument, so the expected order
        // shows that each interface call reaches only its own delegate.
        frame.MapPinClick = p => seen.Add(("pin", p));
        frame.MapPinLongClick = p => seen.Add(("long pin", p));
        frame.MapClick = l => seen.Add(("map", l));
        frame.MapLongClick = l => seen.Add(("long map", l));

        map.MapPinClick(pin);
        map.MapPinLongClick(pin);
        map.MapClick(Oslo);
        map.MapLongClick(Oslo);

        Assert.Equal(new object[] { ("pin", pin), ("long pin", pin), ("map", Oslo), ("long map", Oslo) }, seen);
    }

    [Fact]
    public void ClicksWithoutHandlerAreNoOpsAndANonPinItemThrows()
    {
        IMapFrame map = new MapFrame<TestPin>();
        // No handlers are set, so these calls must simply return.
        map.MapPinClick(new TestPin());
        map.MapPinLongClick(new TestPin());
        map.MapClick(Oslo);
        map.MapLongClick(Oslo);

        var frame = new MapFrame<TestPin>();
        var called = false;
        frame.MapPinClick = _ => called = true;
        // The string is cast to TestPin before the handler runs, so the call throws and the
        // handler is never called.
        Assert.Throws<InvalidCastException>(() => ((IMapFrame)frame).MapPinClick("not a pin"));
        Assert.False(called);
    }

    [Fact]
    public void ClusteringSettingsReachTheControl()
    {
        var frame = new MapFrame<TestPin>
        {
            IsClusteringEnabled = true,
            ClusterRadius = 40,
            ClusterMinZoom = 15,
            ViewportPadding = new MapViewportPadding(1, 2, 3, 4),
        };
        IMapInteractionFrame map = frame;

        Assert.True(map.IsClusteringEnabled);
        Assert.Equal((40.0, 15, new MapViewportPadding(1, 2, 3, 4)), (map.ClusterRadius, map.ClusterMinZoom, map.ViewportPadding));
    }

    [Fact]
    public void RejectedClusterSettingsKeepTheOldValue()
    {
        var frame = new MapFrame<TestPin>();
        // NaN, infinity and zero are each rejected as a radius.
        foreach (var radius in new[] { double.NaN, double.PositiveInfinity, 0 })
            Assert.Throws<ArgumentOutOfRangeException>(() => frame.ClusterRadius = radius);
        foreach (var zoom in new[] { -1, 20 })
            Assert.Throws<ArgumentOutOfRangeException>(() => frame.ClusterMinZoom = zoom);

        // The values 60 and 18 survive every rejected set.
        Assert.Equal((60.0, 18), (frame.ClusterRadius, frame.ClusterMinZoom));
        // ParamName names the offending side: the fourth argument is reported as bottom and the
        // second as top.
        Assert.Equal("bottom", Assert.Throws<ArgumentOutOfRangeException>(() => new MapViewportPadding(0, 0, 0, -1)).ParamName);
        Assert.Equal("top", Assert.Throws<ArgumentOutOfRangeException>(() => new MapViewportPadding(0, double.NaN, 0, 0)).ParamName);
    }

    [Fact]
    public void ClusterClickHandsTheHandlerATypedReadOnlyCopy()
    {
        var frame = new MapFrame<TestPin>();
        // The list is typed as IMapPinFrame, but the handler gets an IReadOnlyList<TestPin> with
        // equal elements. Add throws on it, so it is a read-only copy and not the caller's list.
        var pins = new List<IMapPinFrame> { new TestPin(), new TestPin() };
        IReadOnlyList<TestPin>? given = null;
        frame.MapClusterClick = p => { given = p; return true; };

        Assert.True(((IMapInteractionFrame)frame).MapClusterClick(pins));
        Assert.Equal(pins, given!);
        Assert.Throws<NotSupportedException>(() => ((IList<TestPin>)given!).Add(new TestPin()));
    }

    [Fact]
    public void ClusterClickErrorsAndDefault()
    {
        IMapInteractionFrame map = new MapFrame<OtherPin>();
        // With no handler set, the call returns false, while a null list still throws.
        Assert.False(map.MapClusterClick(new[] { new OtherPin() }));
        Assert.Throws<ArgumentNullException>(() => map.MapClusterClick(null!));

        ((MapFrame<OtherPin>)map).MapClusterClick = _ => true;
        // Once a handler is set, a TestPin in a MapFrame<OtherPin> fails the cast.
        Assert.Throws<InvalidCastException>(() => map.MapClusterClick(new[] { new TestPin() }));
    }

    [Fact]
    public void CameraRequestsAreRaisedForTheControl()
    {
        IMapInteractionFrame map = new MapFrame<TestPin>();
        var requests = new List<MapCameraRequestEventArgs>();
        map.CameraRequested += (_, e) => requests.Add(e);

        map.FocusOn(Oslo);
        map.ZoomBy(-2);

        Assert.Equal((MapCameraRequestKind.Focus, Oslo), (requests[0].Kind, requests[0].Location));
        // A zoom request carries Location.Unknown with a double delta, and a focus request carries
        // the location.
        Assert.Equal((MapCameraRequestKind.Zoom, Location.Unknown, -2.0), (requests[1].Kind, requests[1].Location, requests[1].ZoomDelta));
        Assert.True(requests[1].Location.Undefined);
    }

    [Fact]
    public void InvalidCameraRequestsThrowAndZeroZoomSendsNothing()
    {
        IMapInteractionFrame map = new MapFrame<TestPin>();
        var raised = 0;
        map.CameraRequested += (_, _) => raised++;

        // An undefined location, a NaN latitude, a latitude past 90 and a longitude past -180 are
        // all rejected.
        foreach (var location in new[] { Location.Unknown, new(double.NaN, 0), new(90.5, 0), new(0, -180.5) })
            Assert.Throws<ArgumentOutOfRangeException>(() => map.FocusOn(location));
        Assert.Throws<ArgumentOutOfRangeException>(() => map.ZoomBy(double.NaN));
        // A zero delta is accepted but raises no request, so the counter stays at 0.
        map.ZoomBy(0);

        Assert.Equal(0, raised);
    }

    [Fact]
    public void MapTypesAreRegisteredWhenTheModuleLoads()
    {
        var types = new[]
        {
            typeof(IClusterableMapPinFrame), typeof(IMapFrame), typeof(IMapFrame<>),
            typeof(IMapInteractionFrame), typeof(IMapPinFrame), typeof(MapFrame<>),
        };

        // The test never calls Register, so each type must already be found by its full name as
        // the very same Type.
        Assert.All(types, type => Assert.Same(type, ReflectionTypes.Find(type.FullName!)));
    }
}
