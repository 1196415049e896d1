namespace SolmeTix.Maps.Core;

/// <summary>
/// A geographic point in degrees; a location made from two coordinates is never Undefined.
/// </summary>
public readonly record struct Location(double Latitude, double Longitude)
{
    /// <summary>
    /// The placeholder for "no location", the only value that reports Undefined.
    /// </summary>
    public static readonly Location Unknown = new() { Undefined = true };

    public bool Undefined { get; private init; }
}
