/*
 * Map object type that adds nothing to BaseMapObject.
 */
namespace TimeManagerEngine
{
    public class Sleepyhead : BaseMapObject
    {
    }
}
