using System.Collections.Concurrent;

namespace SolmeTix.Trimming;

/// <summary>
/// Registry of the types that are looked up by name at run time.
/// </summary>
public static class ReflectionTypes
{
    private static readonly ConcurrentDictionary<string, Type> _types = new();

    /// <summary>
    /// Keeps the type once, under its full name.
    /// </summary>
    public static void Register(Type type)
    {
        _types.TryAdd(type.FullName!, type);
    }

    /// <summary>
    /// Returns the registered type with this full name, or null.
    /// </summary>
    public static Type? Find(string fullName) => _types.GetValueOrDefault(fullName);
}
