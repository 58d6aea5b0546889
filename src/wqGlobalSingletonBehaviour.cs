/*
 * Singleton that survives scene loads. A later copy destroys its own GameObject before
 * registering, while the first marks itself DontDestroyOnLoad and then runs the base Awake.
 */
namespace TimeManagerEngine
{
    public class wqGlobalSingletonBehaviour<T> : wqLocalSingletonBehaviour<T> where T : wqGlobalSingletonBehaviour<T>
    {
        protected override void Awake()
        {
            if (instance != null && instance != this)
            {
                Destroy(gameObject);
                return;
            }
            DontDestroyOnLoad(gameObject);
            base.Awake();
        }
    }
}
