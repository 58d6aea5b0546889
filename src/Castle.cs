/*
 * Marker subclass of BaseMapObject that CreateObject attaches to castle types.
 */
namespace TimeManagerEngine
{
    public class Castle : BaseMapObject
    {
    }
}
