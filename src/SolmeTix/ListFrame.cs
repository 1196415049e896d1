using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SolmeTix;

/// <summary>
/// Holds the items of a list frame in an observable collection and notifies property changes.
/// </summary>
public class ListFrame<T> : IListFrame, INotifyPropertyChanged
    where T : class, IItemVM
{
    /// <summary>
    /// Gets the items; the control observes additions and removals.
    /// </summary>
    public ObservableCollection<T> Items { get; } = new();

    IList IListFrame.Items => Items;

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged with the calling member's name.
    /// </summary>
    protected void FirePropertyChanged([CallerMemberName] string? propertyName = null)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
