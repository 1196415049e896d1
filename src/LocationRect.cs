namespace SolmeTix.Maps.Core;

/// <summary>
/// A geographic area given by its bounds in degrees.
/// </summary>
public readonly record struct LocationRect(double North, double West, double South, double East);
