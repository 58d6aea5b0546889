/*
 * Grants one-time trophies in response to game events and queues them for on-screen display. When
 * trophies are enabled, DoAwake subscribes handlers to events from the player, game logic, task,
 * boost and enemy managers, and each handler tests its condition and calls EarnAchievement.
 * EarnAchievement marks the slot in Player.I.achievements, queues the type and checks for the
 * all-trophies award. It then saves the player. Update shows queued trophies one at a time
 * whenever the panel is idle.
 */
using UnityEngine;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class AchievementManager : wqLocalSingletonBehaviour<AchievementManager>
    {
        public GameAchievementPanel panel;
        /// <summary>
        /// Trophies waiting to be shown, in the order they were earned; Update takes from the
        /// front.
        /// </summary>
        List<AchievementType> showList = new List<AchievementType>();

        /// <summary>
        /// Every trophy newly marked by this instance, including AllTrophies; nothing here ever
        /// clears it.
        /// </summary>
        [HideInInspector]
        public List<AchievementType> earnedList = new List<AchievementType>();

        /// <summary>
        /// Shared loop indices and counters kept as fields; each use sets or resets them before
        /// reading.
        /// </summary>
        int i;
        int j;
        int n;
        int counter;
        int counter2;

        public override void DoAwake()
        {
            // Subscription depends on the same setting that DoDestroy checks, so the unsubscribe
            // always matches what was added.
            if (ProjectSettings.I.isTrophiesEnabled)
            {
                Player.I.event_resourcesAmountChanged += Handleevent_resourcesAmountChanged;
                GameLogicManager.I.event_afterObjectCreated += Handleevent_afterObjectCreated;
                GameLogicManager.I.event_beforeObjectDestroyed += Handleevent_beforeObjectDestroyed;
                TaskManager.I.event_taskChanged += Handleevent_taskChanged;
                TaskManager.I.event_tasksCompleted += Handleevent_tasksCompleted;
                BoostsManager.I.event_boostUsed += Handleevent_boostUsed;
                EnemyManager.I.gremlinAchievement += Handleevent_gremlinWasDestroied;
            }
        }

        public override void DoDestroy()
        {
            if (ProjectSettings.I.isTrophiesEnabled)
            {
                Player.I.event_resourcesAmountChanged -= Handleevent_resourcesAmountChanged;

                // Each manager other than Player is unsubscribed only while its Inited flag is
                // set.
                if (GameLogicManager.Inited)
                {
                    GameLogicManager.I.event_afterObjectCreated -= Handleevent_afterObjectCreated;
                    GameLogicManager.I.event_beforeObjectDestroyed -= Handleevent_beforeObjectDestroyed;
                }
                if (TaskManager.Inited)
                {
                    TaskManager.I.event_taskChanged -= Handleevent_taskChanged;
                    TaskManager.I.event_tasksCompleted -= Handleevent_tasksCompleted;
                }
                if (BoostsManager.Inited)
                {
                    BoostsManager.I.event_boostUsed -= Handleevent_boostUsed;
                }
                if (EnemyManager.Inited)
                {
                    EnemyManager.I.gremlinAchievement -= Handleevent_gremlinWasDestroied;
                }
            }
            base.DoDestroy();
        }

        void Update()
        {
            // Only one trophy leaves the queue per frame, and only while the panel is not
            // animating. For example, two trophies earned on the same frame are shown one after
            // the other, the second once the first animation ends.
            if (showList.Count > 0 && !panel.IsAnimate)
            {
                panel.Show(showList[0]);
                showList.RemoveAt(0);
            }
        }


        void EarnAchievement(AchievementType type)
        {
            // A value below 1 means not yet earned, so repeat calls neither queue nor list the
            // trophy again. The all-trophies check and the save still run on every call.
            if (Player.I.achievements[(int)type] < 1)
            {
                Player.I.achievements[(int)type] = 1;
                showList.Add(type);
                earnedList.Add(type);
            }
            CheckAllTrophieEarned();
            Player.I.Save();
        }

        void CheckAllTrophieEarned()
        {
            // Counts every slot holding 1 or more, across the whole array. The AllTrophies slot is
            // below 1 here, so it never counts itself. The award needs a fixed 20 earned slots,
            // however long the array is.
            if (Player.I.achievements[(int)AchievementType.AllTrophies] < 1)
            {
                counter2 = 0;

                for (j = 0; j < Player.I.achievements.Length; j++)
                    if (Player.I.achievements[j] >= 1) counter2++;

                if (counter2 >= 20)
                {
                    Player.I.achievements[(int)AchievementType.AllTrophies] = 1;
                    showList.Add(AchievementType.AllTrophies);
                    earnedList.Add(AchievementType.AllTrophies);
                }
            }
        }

        #region EVENT HANDLERS

        void Handleevent_gremlinWasDestroied()
        {
            EarnAchievement(AchievementType.MusicLover);
        }

        void Handleevent_resourcesAmountChanged(ResourcesAmount obj)
        {
            // The two tests are independent. For example, food 120 with the other three at 10
            // earns only AnyResource100.
            if (obj.food >= 50 && obj.gem >= 50 && obj.stone >= 50 && obj.wood >= 50)
            { EarnAchievement(AchievementType.EachResource50); }

            if (obj.food >= 100 || obj.gem >= 100 || obj.stone >= 100 || obj.wood >= 100)
            { EarnAchievement(AchievementType.AnyResource100); }
        }

        void Handleevent_afterObjectCreated(BaseObject obj)
        {
            // Both checks run, so a type matching both earns both trophies.
            if (GameConsts.IsDeadTree(obj.ObjectType))
            { EarnAchievement(AchievementType.Gardener); }

            if (GameConsts.IsProductionBuilding(obj.ObjectType))
            { EarnAchievement(AchievementType.Builder); }
        }

        void Handleevent_beforeObjectDestroyed(BaseObject obj)
        {
            if (GameConsts.IsObstacle(obj.ObjectType))
            { EarnAchievement(AchievementType.Sinker); }
        }

        void Handleevent_taskChanged()
        {
            // taskType, taskAmount and taskHaveAmount are read at the same index as one task. A
            // LightUpCitadel task counts as done once the amount held reaches the amount required.
            for (i = 0; i < TaskManager.I.taskType.Length; i++)
            {
                if (TaskManager.I.taskType[i] == (int)TaskType.CraftType_LightUpCitadel &&
                        TaskManager.I.taskAmount[i] <= TaskManager.I.taskHaveAmount[i])
                {
                    // The current level picks the lantern; at level 30 a finished citadel task
                    // earns ThirdLantern. Any level not listed earns nothing.
                    switch (Player.I.CurrentLevel)
                    {
                        case 26:
                            EarnAchievement(AchievementType.FirstLantern);
                            break;
                        case 28:
                            EarnAchievement(AchievementType.SecondLantern);
                            break;
                        case 30:
                            EarnAchievement(AchievementType.ThirdLantern);
                            break;
                        case 32:
                            EarnAchievement(AchievementType.FourthLantern);
                            break;
                        case 34:
                            EarnAchievement(AchievementType.FifthLantern);
                            break;
                        case 36:
                            EarnAchievement(AchievementType.SixthLantern);
                            break;
                        case 37:
                            EarnAchievement(AchievementType.SeventhLantern);
                            break;
                    }
                }
            }
        }

        void Handleevent_tasksCompleted()
        {
            counter = 0;

            //skaiciuoju ar surinkti 5, 15 ir 36 zvaigzdes
            //ima visus isskyrus is tos, kuris dabar turi staige
            for (n = 0; n < Player.I.levelStars.Length; n++)
                if (Player.I.levelStars[n] >= 3) counter++;

            //imu ta kuri dabar turi staige tik tuomet, kai jis turi zvaigzda
            if (Player.I.levelStars[Player.I.CurrentLevel - 1] < 3 && Player.I.currStarsAmount >= 3) counter++;

            // Example: four stored levels have three stars, and the current level has 2 stored but
            // 3 now. That makes counter 5, which earns Expert01. Expert03 needs every level in
            // levelStars.
            if (counter >= 5) EarnAchievement(AchievementType.Expert01);
            if (counter >= 15) EarnAchievement(AchievementType.Expert02);
            if (counter >= Player.I.levelStars.Length) EarnAchievement(AchievementType.Expert03);

            // Completing the tasks on level 37 also earns Diplomat.
            if (Player.I.CurrentLevel == 37) { EarnAchievement(AchievementType.Diplomat); }
        }

        void Handleevent_boostUsed(BoostsManager.BoostType boostType)
        {
            // None and any unlisted boost earn nothing.
            switch (boostType)
            {
                case BoostsManager.BoostType.None:
                    break;
                case BoostsManager.BoostType.FreezeTime:
                    EarnAchievement(AchievementType.TimeMasters);
                    break;
                case BoostsManager.BoostType.MovementSpeed:
                    EarnAchievement(AchievementType.Pupil);
                    break;
                case BoostsManager.BoostType.WorkSpeed:
                    EarnAchievement(AchievementType.Boatman);
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
