/*
 * Shows an achievement's title and body text for 3 seconds of GUI time, then clears both texts.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class GameAchievementPanel : MonoBehaviour
    {
        public const float ShowTime = 3f;

        [SerializeField]
        tk2dTextMesh title;

        [SerializeField]
        tk2dTextMesh body;

        float remainingTime;

        public bool IsAnimate
        {
            get { return remainingTime > 0; }
        }

        public void Show(AchievementType type)
        {
            GameConsts.GetTrophieStrings(type, out title.text, out body.text);
            // Calling Show again while a panel is visible replaces the texts and restarts the full
            // 3 s.
            remainingTime = ShowTime;
        }

        void Update()
        {
            // Time is subtracted only while animating, so once it reaches zero or below the texts
            // are cleared once and the timer stays put until the next Show.
            if (IsAnimate && (remainingTime -= AppTimer.I.guiDTime) <= 0)
            {
                title.text = body.text = string.Empty;
            }
        }
    }
}
