/*
 * Focus requests carry a target Location, while Zoom requests carry only ZoomDelta.
 */
namespace SolmeTix.Maps.Core;

public enum MapCameraRequestKind
{
    Focus,
    Zoom,
}
