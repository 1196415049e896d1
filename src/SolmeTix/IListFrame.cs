using System.Collections;

namespace SolmeTix;

/// <summary>
/// Represents a frame that holds a list of items, handed out untyped to the control that shows them.
/// </summary>
public interface IListFrame
{
    /// <summary>
    /// Gets the items; the collection reports additions and removals through INotifyCollectionChanged.
    /// </summary>
    IList Items { get; }
}
