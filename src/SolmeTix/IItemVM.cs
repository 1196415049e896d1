namespace SolmeTix;

/// <summary>
/// Marks a view-model that stands as an item of a list frame.
/// </summary>
public interface IItemVM
{
}
