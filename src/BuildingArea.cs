/*
 * A map object for a spot where something can be built; build holds the ObjectType to build there.
 */
namespace TimeManagerEngine
{
    public class BuildingArea : BaseMapObject
    {
        public ObjectType build;
    }
}
