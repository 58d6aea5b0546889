/*
 * Marker subclass of BaseMapObject that CreateObject attaches to gremlin types.
 */
namespace TimeManagerEngine
{
    public class Gremlin : BaseMapObject
    {
    }
}
