/*
 * Spawns gremlins from the level's enemy list once the accumulated game time reaches each entry's
 * time, raising gremlinWasCreated_event for each one. It also listens for objects about to be
 * destroyed and raises its two other events when the object is a gremlin.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class EnemyManager : wqLocalSingletonBehaviour<EnemyManager>
    {
        public event Action<Gremlin> gremlinWasCreated_event;
        public event Action gremlinWasDestroied_event;
        public event Action gremlinAchievement;

        /// <summary>
        /// levelTime is the game time summed since this manager started updating; spawned is the
        /// index of the next enemy entry to spawn.
        /// </summary>
        float levelTime;
        int spawned;

        public override void DoAwake()
        {
            base.DoAwake();
            // GameLogicManager.I must exist before this runs; GameScene creates GameLogicManager
            // before EnemyManager.
            GameLogicManager.I.event_beforeObjectDestroyed += ObjectDestroyed;
        }

        void Update()
        {
            var levelData = GameLogicManager.I.levelData;
            levelTime += AppTimer.I.gameDTime;
            // Entries are taken strictly in list order: the loop stops at the first entry still in
            // the future, so a later entry with an earlier time waits for it. Every entry already
            // due spawns in the same frame.
            while (spawned < levelData.enemies.Count && levelData.enemies[spawned].time <= levelTime)
            {
                var enemy = levelData.enemies[spawned++];
                // The cast holds because CreateObject attaches the Gremlin component for gremlin
                // types.
                var gremlin = (Gremlin)GameLogicManager.I.CreateObject(enemy.type, new Vector3(enemy.x, enemy.y, 0), enemy.name);
                if (gremlinWasCreated_event != null)
                {
                    gremlinWasCreated_event(gremlin);
                }
            }
        }

        /// <summary>
        /// Fed by GameLogicManager's before-destroyed event, which is raised only when a resource
        /// or obstacle is removed.
        /// </summary>
        void ObjectDestroyed(BaseObject obj)
        {
            if (obj.IsGremlin)
            {
                if (gremlinWasDestroied_event != null)
                {
                    gremlinWasDestroied_event();
                }
                if (gremlinAchievement != null)
                {
                    gremlinAchievement();
                }
            }
        }
    }
}
