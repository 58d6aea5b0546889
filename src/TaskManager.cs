/*
 * Keeps level goals in parallel arrays that share one index: object type, required amount and
 * counted amount. Every object-created and every before-destroyed notice from GameLogicManager
 * adds one to each goal of that object's type and raises event_taskChanged. The first time all
 * counts reach their requirements, it raises event_tasksCompleted and saves the higher of the
 * stored and current stars for the level.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class TaskManager : wqLocalSingletonBehaviour<TaskManager>
    {
        public event Action event_taskChanged;
        public event Action event_tasksCompleted;

        public int[] taskType = new int[0];
        public ObjectType[] taskObjectType = new ObjectType[0];
        public int[] taskAmount = new int[0];
        public int[] taskHaveAmount = new int[0];

        bool completed;

        public override void DoAwake()
        {
            base.DoAwake();
            GameLogicManager.I.event_afterObjectCreated += CountObject;
            GameLogicManager.I.event_beforeObjectDestroyed += CountObject;
        }

        void CountObject(BaseObject obj)
        {
            int counted = 0;
            // The loop bound comes from taskType, so taskObjectType and taskHaveAmount must be at
            // least as long.
            for (int i = 0; i < taskType.Length; i++)
            {
                if (taskObjectType[i] == obj.ObjectType)
                {
                    taskHaveAmount[i]++;
                    counted++;
                }
            }
            if (counted == 0)
            {
                return;
            }

            if (event_taskChanged != null)
            {
                event_taskChanged();
            }

            if (!completed && taskHaveAmount.Select((have, i) => have >= taskAmount[i]).All(done => done))
            {
                completed = true;
                if (event_tasksCompleted != null)
                {
                    event_tasksCompleted();
                }
                // CurrentLevel is treated as one-based here; level 3 writes levelStars[2].
                int level = Player.I.CurrentLevel - 1;
                Player.I.levelStars[level] = Math.Max(Player.I.levelStars[level], Player.I.currStarsAmount);
                Player.I.Save();
            }
        }
    }
}
