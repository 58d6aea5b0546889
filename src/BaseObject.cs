/*
 * Base component for everything placed on the map: it holds the object type and the passive action
 * currently queued on the object. It offers type tests that delegate to GameConsts, and on Awake
 * it adds a sprite animator when a matching animation library exists.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class BaseObject : MonoBehaviour
    {
        public ObjectType ObjectType;
        /// <summary>
        /// Act_None means no action is queued; BaseMapObject.OnClick reads this to decide between
        /// cancel and add.
        /// </summary>
        public ActionType currentAction_passive = ActionType.Act_None;

        public bool IsHall
        {
            get { return GameConsts.IsHall(ObjectType); }
        }

        public bool IsGremlin
        {
            get { return GameConsts.IsGremlin(ObjectType); }
        }

        public bool IsSleepyhead
        {
            get { return GameConsts.IsObst_Sleepyhead(ObjectType); }
        }

        public bool IsCastle
        {
            get { return GameConsts.IsCastle(ObjectType); }
        }

        public bool IsWaterlily
        {
            get { return GameConsts.IsWaterlily(ObjectType); }
        }

        /// <summary>
        /// On an inactive GameObject, Unity delays Awake until activation. CreateObject sets
        /// ObjectType before activating, so the library lookup sees the real type rather than the
        /// default.
        /// </summary>
        void Awake()
        {
            var library = AnimationsLibsManager.I.GetSpriteAnimationForObj(this);
            if (library != null)
            {
                gameObject.AddComponent<tk2dSpriteAnimator>().Library = library;
            }
        }
    }
}
