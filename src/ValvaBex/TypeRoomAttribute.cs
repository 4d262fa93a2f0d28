/*
 * Groups a name, a room relation and a property attribute handle.
 */
using Autodesk.Revit.DB;

namespace ValvaBex
{
  internal enum RoomRelation { }

  internal class TypeRoomAttribute
  {
    public string name;
    public RoomRelation type;
    public PropertyAttributeHandle attribute;
  }
}
