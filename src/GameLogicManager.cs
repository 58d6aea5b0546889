/*
 * Runs a level. In Start it reads the object cost and reward table and the current level's file
 * from StreamingAssets, gives the player the level's starting resources, fills TaskManager's task
 * arrays, creates the level objects and raises event_levelStarted. CreateObject picks a component
 * subclass from the object type. Costs and rewards are read from the table by
 * GetResourcesAmountForAction and GetReward. CompleteAction applies a finished action: it pays the
 * reward, builds or upgrades, destroys consumed targets and raises the object events in a fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
    public class GameLogicManager : wqLocalSingletonBehaviour<GameLogicManager>
    {
        public event Action<int> event_levelStarted;
        public event Action<BaseObject> event_afterObjectCreated;
        public event Action<BaseObject> event_beforeObjectDestroyed;

        [HideInInspector]
        public LDLevel levelData;

        /// <summary>
        /// For each object type an array of amounts: callers read index 0 as the cost and index 1
        /// as the reward.
        /// </summary>
        Dictionary<ObjectType, ResourcesAmount[]> objectsData;

        void Start()
        {
            objectsData = JsonConvert.DeserializeObject<Dictionary<ObjectType, ResourcesAmount[]>>(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "Objects.txt")));
            // The level number is padded to two digits: level 3 reads Levels/level_03.txt, level
            // 12 reads Levels/level_12.txt.
            levelData = JsonConvert.DeserializeObject<LDLevel>(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "Levels/level_" + Player.I.CurrentLevel.ToString("D2") + ".txt")));

            Player.I.ResourcesHave = new ResourcesAmount(levelData.resources);
            // Four parallel arrays with one slot per task in file order; taskHaveAmount starts at
            // zero for each task.
            TaskManager.I.taskType = levelData.tasks.Select(t => (int)t.type).ToArray();
            TaskManager.I.taskObjectType = levelData.tasks.Select(t => t.counts).ToArray();
            TaskManager.I.taskAmount = levelData.tasks.Select(t => t.amount).ToArray();
            TaskManager.I.taskHaveAmount = new int[levelData.tasks.Count];

            foreach (var item in levelData.objects)
            {
                CreateObject(item.type, new Vector3(item.x, item.y, 0), item.name, item.build);
            }

            BackTextureManager.I.StartCreatingTexture();
            AudioManager.I.PlayGameMusic();

            // Raised last, after every level object exists and music has started.
            if (event_levelStarted != null)
            {
                event_levelStarted(Player.I.CurrentLevel);
            }
        }

        public BaseObject CreateObject(ObjectType type, Vector3 position, string objName, ObjectType build = ObjectType.Obj_None)
        {
            var go = new GameObject(objName);
            // The object stays inactive while it is assembled, so no component's Awake or Start
            // runs before the type, build and click item are in place.
            go.SetActive(false);
            go.transform.position = position;

            // BaseMapObject is the fallback; the tests run in order and the first match wins. Any
            // of the four house kinds gets House.
            Type component = typeof(BaseMapObject);
            if (GameConsts.IsHouse(type) || GameConsts.IsFiremanHouse(type) || GameConsts.IsWizardHouse(type) || GameConsts.IsHumoristHouse(type))
                component = typeof(House);
            else if (GameConsts.IsProductionBuilding(type))
                component = typeof(ProductionBuilding);
            else if (GameConsts.IsBuildingPlace(type))
                component = typeof(BuildingArea);
            else if (GameConsts.IsHall(type))
                component = typeof(Hall);
            else if (GameConsts.IsCastle(type))
                component = typeof(Castle);
            else if (GameConsts.IsObst_Sleepyhead(type))
                component = typeof(Sleepyhead);
            else if (GameConsts.IsGremlin(type))
                component = typeof(Gremlin);

            var obj = (BaseObject)go.AddComponent(component);
            obj.ObjectType = type;
            // build matters only on a BuildingArea; it names the type CompleteAction will create
            // there and defaults to Obj_None.
            if (obj is BuildingArea)
            {
                (obj as BuildingArea).build = build;
            }
            // The collider of radius 40 and the tk2dUIItem make the object clickable;
            // BaseMapObject.Start subscribes to that item's OnClick when the object is activated.
            go.AddComponent<SphereCollider>().radius = 40;
            go.AddComponent<tk2dUIItem>();
            go.SetActive(true);
            return obj;
        }

        /// <summary>
        /// Returns a new ResourcesAmount built from the table entry. A type missing from the table
        /// costs one worker at index 0 and gives an empty amount at any other index.
        /// </summary>
        ResourcesAmount GetEntry(ObjectType type, int index)
        {
            ResourcesAmount[] entry;
            if (objectsData.TryGetValue(type, out entry))
            {
                return new ResourcesAmount(entry[index]);
            }
            return index == 0 ? new ResourcesAmount { worker = 1 } : new ResourcesAmount();
        }

        public ResourcesAmount GetResourcesAmountForAction(ActionType actType, BaseObject target)
        {
            // Building costs what the building to be built costs, not the building place;
            // upgrading costs what the upgraded type costs; any other action costs the target's
            // own entry.
            if (actType == ActionType.Act_Obj_Build)
            {
                return GetEntry((target as BuildingArea).build, 0);
            }
            if (actType == ActionType.Act_Obj_Upgrade)
            {
                return GetEntry(GameConsts.GetUpgradeType(target.ObjectType), 0);
            }
            return GetEntry(target.ObjectType, 0);
        }

        public ResourcesAmount GetReward(ActionType actType, BaseObject target)
        {
            // Only taking a resource, removing an obstacle and working pay a reward; building and
            // upgrading return an empty amount.
            if (actType == ActionType.Act_Res_Take || actType == ActionType.Act_Obst_Remove || actType == ActionType.Act_Obj_Work)
            {
                return GetEntry(target.ObjectType, 1);
            }
            return new ResourcesAmount();
        }

        public void CompleteAction(ActionsQueueManager.Action action)
        {
            // The target must be a BaseMapObject; the reward is added before anything else
            // changes.
            var target = (BaseMapObject)action.target;
            BaseObject created = null;
            Player.I.AddResources(action.reward);
            target.arrivedWorkers = 0;

            if (action.action == ActionType.Act_Obj_Build)
            {
                var build = (target as BuildingArea).build;
                // The new building takes the place's position, and its name is the type's name.
                created = CreateObject(build, target.transform.position, build.ToString());
            }
            else if (action.action == ActionType.Act_Obj_Upgrade)
            {
                // An upgrade changes the type of the same object in place, so that object is also
                // reported as created.
                target.ObjectType = GameConsts.GetUpgradeType(target.ObjectType);
                created = target;
            }

            if (target.workFinished_event != null)
            {
                target.workFinished_event();
            }

            // Taken resources and removed obstacles raise before-destroyed before their GameObject
            // is destroyed; EnemyManager listens to this for gremlins. A used building place is
            // destroyed without that event.
            if (action.action == ActionType.Act_Res_Take || action.action == ActionType.Act_Obst_Remove)
            {
                if (event_beforeObjectDestroyed != null)
                {
                    event_beforeObjectDestroyed(target);
                }
                Destroy(target.gameObject);
            }
            else if (action.action == ActionType.Act_Obj_Build)
            {
                Destroy(target.gameObject);
            }

            // Raised after the target was handed to Destroy, for both a newly built object and an
            // upgraded one.
            if (created != null && event_afterObjectCreated != null)
            {
                event_afterObjectCreated(created);
            }
        }
    }
}
