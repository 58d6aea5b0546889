/*
 * Adds game time each frame unless paused or the FreezeTime boost is active, then sets the current
 * stars: time up to stars_time[0] gives 3, up to stars_time[1] gives 2, else 1. The timer starts
 * paused on levels that have a tutorial.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class TimerPanel : MonoBehaviour
    {
        public bool PauseTimer;
        public float levelTime;

        void Start()
        {
            PauseTimer = TutorialsManager.I.HasImplementationForLevel(Player.I.CurrentLevel);
        }

        void Update()
        {
            if (!PauseTimer && !BoostsManager.I.boosts[BoostsManager.BoostType.FreezeTime].isActive)
            {
                levelTime += AppTimer.I.gameDTime;
            }
            var starsTime = GameLogicManager.I.levelData.stars_time;
            Player.I.currStarsAmount = levelTime <= starsTime[0] ? 3 : levelTime <= starsTime[1] ? 2 : 1;
        }
    }
}
