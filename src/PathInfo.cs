/*
 * Holds one path's length, a straight-line distance in ObjectsManager.
 */
namespace TimeManagerEngine
{
    public class PathInfo
    {
        public float length;
    }
}
