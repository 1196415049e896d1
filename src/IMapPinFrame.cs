using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace SolmeTix.Maps.Core;

/// <summary>
/// Represents a pin on the map.
/// </summary>
public interface IMapPinFrame : ICommandFrame, INotifyPropertyChanged
{
    /// <summary>
    /// Gets the geographic location of this pin.
    /// </summary>
    [DisallowNull] Location Location { get; }

    /// <summary>
    /// Gets the title displayed with this pin.
    /// </summary>
    string? Title { get; }

    /// <summary>
    /// Gets the subtitle/description displayed with this pin.
    /// </summary>
    string? Subtitle { get; }
}
