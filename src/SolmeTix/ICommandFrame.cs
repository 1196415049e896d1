namespace SolmeTix;

/// <summary>
/// Marks a frame that the user can act on, such as a map pin.
/// </summary>
public interface ICommandFrame
{
}
