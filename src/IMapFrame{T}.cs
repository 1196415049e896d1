namespace SolmeTix.Maps.Core;

/// <summary>
/// Represents a map frame whose pins are of type T.
/// </summary>
public interface IMapFrame<T> : IMapFrame
    where T : class, IItemVM, IMapPinFrame
{
}
