/*
 * Runs once when the module loads and registers the map pin, map frame and interaction types with
 * ReflectionTypes, so reflection can still find them after trimming.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using SolmeTix.Trimming;

namespace SolmeTix.Generated;

internal static class ReflectionRegistration
{
    /// <summary>
    /// ModuleInitializer makes the runtime call Initialize before other code in this module runs,
    /// and each DynamicDependency tells the trimmer to keep the named member of that type,
    /// including explicitly implemented interface methods such as IMapFrame.MapPinClick.
    /// </summary>
    [ModuleInitializer]
    [DynamicDependency("MapPinClick", "SolmeTix.Maps.Core.IMapFrame", "SolmeTix.Maps.Core")]
    [DynamicDependency("MapPinLongClick", "SolmeTix.Maps.Core.IMapFrame", "SolmeTix.Maps.Core")]
    [DynamicDependency("MapClick", "SolmeTix.Maps.Core.IMapFrame", "SolmeTix.Maps.Core")]
    [DynamicDependency("MapLongClick", "SolmeTix.Maps.Core.IMapFrame", "SolmeTix.Maps.Core")]
    [DynamicDependency("FocusOn", "SolmeTix.Maps.Core.IMapInteractionFrame", "SolmeTix.Maps.Core")]
    [DynamicDependency("ZoomBy", "SolmeTix.Maps.Core.IMapInteractionFrame", "SolmeTix.Maps.Core")]
    [DynamicDependency("MapClusterClick", "SolmeTix.Maps.Core.IMapInteractionFrame", "SolmeTix.Maps.Core")]
    [DynamicDependency("FocusOn", "SolmeTix.Maps.Core.MapFrame`1", "SolmeTix.Maps.Core")]
    [DynamicDependency("ZoomBy", "SolmeTix.Maps.Core.MapFrame`1", "SolmeTix.Maps.Core")]
    internal static void Initialize()
    {
        // throwOnError: true makes a missing type fail at load instead of handing null to
        // Register, and names ending in `1 denote generic definitions with one type parameter.
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Maps.Core.IClusterableMapPinFrame, SolmeTix.Maps.Core", throwOnError: true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Maps.Core.IMapFrame, SolmeTix.Maps.Core", throwOnError: true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Maps.Core.IMapFrame`1, SolmeTix.Maps.Core", throwOnError: true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Maps.Core.IMapInteractionFrame, SolmeTix.Maps.Core", throwOnError: true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Maps.Core.IMapPinFrame, SolmeTix.Maps.Core", throwOnError: true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Maps.Core.MapFrame`1, SolmeTix.Maps.Core", throwOnError: true)!);
    }
}
