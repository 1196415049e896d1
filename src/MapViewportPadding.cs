/*
 * Immutable four-sided padding whose constructor rejects any side that is negative, NaN or
 * infinite, so every constructed value has finite, non-negative edges.
 */
namespace SolmeTix.Maps.Core;

public readonly record struct MapViewportPadding
{
    public double Left { get; }
    public double Top { get; }
    public double Right { get; }
    public double Bottom { get; }

    public MapViewportPadding(double left, double top, double right, double bottom)
    {
        Left = Validate(left, nameof(left));
        Top = Validate(top, nameof(top));
        Right = Validate(right, nameof(right));
        Bottom = Validate(bottom, nameof(bottom));
    }

    private static double Validate(double value, string name)
    {
        // Zero passes, while -1 or NaN throws ArgumentOutOfRangeException naming the offending
        // parameter.
        if (!double.IsFinite(value) || value < 0)
            throw new ArgumentOutOfRangeException(name);
        return value;
    }
}
