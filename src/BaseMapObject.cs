/*
 * A clickable map object: a click either cancels the action already queued on it or, if the food,
 * wood, stone and gem costs are covered, queues a new one. The kind of action is derived from the
 * object type.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class BaseMapObject : BaseObject
    {
        /// <summary>
        /// Both counts are set elsewhere; GameLogicManager.CompleteAction puts arrivedWorkers back
        /// to 0 when the work is done.
        /// </summary>
        public int neededWorkers;
        public int arrivedWorkers;
        public Action workFinished_event;

        public bool IsAllWorkersArrived
        {
            get { return arrivedWorkers >= neededWorkers; }
        }

        public ActionType actionType
        {
            // The checks run in a fixed order and the first match wins, so a resource type is
            // always taken even if it also matches a later test; a type matching none of them is
            // worked.
            get
            {
                if (GameConsts.IsResource(ObjectType))
                {
                    return ActionType.Act_Res_Take;
                }
                if (GameConsts.IsObstacle(ObjectType) || IsGremlin)
                {
                    return ActionType.Act_Obst_Remove;
                }
                if (GameConsts.IsBuildingPlace(ObjectType))
                {
                    return ActionType.Act_Obj_Build;
                }
                if (GameConsts.GetUpgradeType(ObjectType) != ObjectType.Obj_None)
                {
                    return ActionType.Act_Obj_Upgrade;
                }
                return ActionType.Act_Obj_Work;
            }
        }

        void Start()
        {
            // The tk2dUIItem must already be on the object; GameLogicManager.CreateObject adds it
            // before activating, and activation is what triggers Start.
            GetComponent<tk2dUIItem>().OnClick += OnClick;
        }

        void OnClick()
        {
            ResourcesAmount cost = GameLogicManager.I.GetResourcesAmountForAction(actionType, this);
            ResourcesAmount have = Player.I.ResourcesHave;
            // A pending passive action makes the click a cancel, whatever the resources. Only
            // food, wood, stone and gem are compared against the cost, so worker counts in the
            // cost are not checked here.
            if (currentAction_passive != ActionType.Act_None)
            {
                ActionsQueueManager.I.RemoveAction(currentAction_passive, this);
            }
            else if (have.food >= cost.food && have.wood >= cost.wood && have.stone >= cost.stone && have.gem >= cost.gem)
            {
                ActionsQueueManager.I.AddAction(actionType, this);
            }
        }
    }
}
