/*
 * Builds a clustering map frame with three pins and click handlers, then drives it only through
 * IMapInteractionFrame. It clicks a pin and the map, sets the user location, asks for a focus and
 * a zoom, and finally clicks a cluster made of the pins that clustering would group. Each step
 * prints either the frame's event or the handler it reached.
 */
using SolmeTix;
using SolmeTix.Maps.Core;

// Plays the platform map control: it binds to the frame, prints what the frame raises and calls it
// the way a control does.
var frame = new MapFrame<Pin> { IsClusteringEnabled = true };
frame.Items.Add(new Pin(new Location(59.911, 10.750), "Oslo S", "Station", true));
frame.Items.Add(new Pin(new Location(59.913, 10.739), "City Hall", "Sight", true));
// The false flag opts this pin out of clustering, so the cluster filter below leaves it out.
frame.Items.Add(new Pin(new Location(59.907, 10.753), "Opera", "Always on its own", false));
frame.MapPinClick = pin => Console.WriteLine($"pin clicked: {pin.Title}");
frame.MapClick = point => Console.WriteLine($"map clicked at {point}");
frame.MapClusterClick = pins =>
{
    Console.WriteLine($"cluster clicked: {string.Join(", ", pins.Select(pin => pin.Title))}");
    return true;
};

IMapInteractionFrame control = frame;
control.PropertyChanged += (_, e) => Console.WriteLine($"{e.PropertyName} changed");
control.CameraRequested += (_, e) =>
    Console.WriteLine($"camera request {e.Kind}: {(e.Kind == MapCameraRequestKind.Focus ? e.Location : e.ZoomDelta)}");

// The control sees Items only as an untyped IList, so the pins are cast back to IMapPinFrame here.
var shown = control.Items.Cast<IMapPinFrame>().ToList();
control.MapPinClick(shown[1]);
control.MapClick(new Location(59.910, 10.745));
control.UserLocation = new Location(59.912, 10.748);
control.FocusOn(shown[0].Location);
control.ZoomBy(1);

// This mirrors the grouping rule: clustering must be on for the frame, and a pin that is
// clusterable must also have its own flag on. Here it picks Oslo S and City Hall.
var clustered = shown.Where(pin => control.IsClusteringEnabled
    && (pin is not IClusterableMapPinFrame own || own.IsClusteringEnabled)).ToList();
Console.WriteLine($"cluster click handled: {control.MapClusterClick(clustered)}");

/// <summary>
/// The app's pin view-model.
/// </summary>
sealed record Pin(Location Location, string? Title, string? Subtitle, bool IsClusteringEnabled)
    : IItemVM, IClusterableMapPinFrame
{
    /// <summary>
    /// The record's properties are fixed once it is built, so the event keeps no handlers.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged { add { } remove { } }
}
