/*
 * Marker subclass of BaseMapObject that CreateObject attaches to hall types.
 */
namespace TimeManagerEngine
{
    public class Hall : BaseMapObject
    {
    }
}
