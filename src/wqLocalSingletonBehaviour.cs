using UnityEngine;

namespace TimeManagerEngine
{
    public class wqLocalSingletonBehaviour<T> : MonoBehaviour where T : wqLocalSingletonBehaviour<T>
    {
        protected static T instance;

        public static T I
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return instance;
            }
        }

        public static T Instance
        {
            get { return I; }
        }

        public static bool Inited
        {
            get { return instance != null; }
        }

        protected virtual void Awake()
        {
            instance = (T)this;
            DoAwake();
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                DoDestroy();
            }
        }

        public virtual void DoAwake()
        {
        }

        /// <summary>
        /// Subclasses overriding DoDestroy must call the base method, or instance is never cleared.
        /// </summary>
        public virtual void DoDestroy()
        {
            instance = null;
        }
    }
}
