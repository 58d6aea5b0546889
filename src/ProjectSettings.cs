/*
 * Global persistent singleton holding one switch, isTrophiesEnabled, on by default.
 */
namespace TimeManagerEngine
{
    public class ProjectSettings : wqGlobalSingletonBehaviour<ProjectSettings>
    {
        public bool isTrophiesEnabled = true;
    }
}
