/*
 * Queues player-ordered actions on objects and sends units from houses to carry them out.
 * AddAction deducts the cost at once and shows a checkmark on the target. Each frame, Update walks
 * the queue and sends free units until every worker type in the cost is met, then drops the action
 * from actionsQueue. An action joins actionsInProgress with its first dispatched unit, so it sits
 * in both lists while it is only partly staffed. WorkerArrived and WorkerFinishedWork are called
 * for each unit; they clear the checkmark and retire the action once its last unit finishes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class ActionsQueueManager : wqLocalSingletonBehaviour<ActionsQueueManager>
    {
        /// <summary>
        /// Cap on queued actions. Only entries still in actionsQueue count toward it.
        /// </summary>
        public const int MaxActionsInQueue = 10;

        public GameObject prefab_checkmark;
        public GameObject prefab_circle;

        /// <summary>
        /// One requested action. cost sets how many units of each type must be sent,
        /// usedWorkesCountByType counts those already sent, and usedWorkers holds the dispatched
        /// units until each one reports finishing.
        /// </summary>
        [System.Serializable]
        public class Action
        {
            public ResourcesAmount cost;
            public ResourcesAmount reward;
            public BaseObject target;
            public ActionType action;
            public GameObject gui_checkmark;
            public GameObject gui_circle;

            public List<Unit> usedWorkers = new List<Unit>();
            public ResourcesAmount usedWorkesCountByType = new ResourcesAmount();
        }

        /// <summary>
        /// Actions waiting for units. An entry leaves only when every unit it needs has been sent.
        /// </summary>
        public List<Action> actionsQueue = new List<Action>();
        /// <summary>
        /// Actions with at least one unit dispatched. An entry leaves when its last unit finishes.
        /// </summary>
        public List<Action> actionsInProgress = new List<Action>();

        public void AddAction(ActionType actType, BaseObject target)
        {
            // A target can have only one action at a time across both lists, so a repeat request
            // is dropped silently. Any request is also dropped once the queue is full.
            if (actionsQueue.Any(a => a.target == target) || actionsInProgress.Any(a => a.target == target) || actionsQueue.Count >= MaxActionsInQueue)
            {
                return;
            }

            Action a = new Action();
            a.cost = GameLogicManager.I.GetResourcesAmountForAction(actType, target);
            a.reward = GameLogicManager.I.GetReward(actType, target);
            // Hall targets give no reward, and they are charged below without a map object.
            if (target.IsHall)
            {
                a.reward = new ResourcesAmount();
            }
            a.target = target;
            a.action = actType;

            // The checkmark is parented to the target so it follows it. Its local offset depends
            // on the kind of target.
            a.gui_checkmark = Instantiate(prefab_checkmark) as GameObject;
            a.gui_checkmark.transform.parent = target.transform;
            if (target.IsGremlin)
            {
                a.gui_checkmark.transform.localPosition = new Vector3(0, -24, 42);
            }
            else if (target.IsSleepyhead)
            {
                a.gui_checkmark.transform.localPosition = new Vector3(0, 70, -150);
            }
            else if (target.IsCastle)
            {
                a.gui_checkmark.transform.localPosition = new Vector3(0, 128, -300);
            }
            else
            {
                a.gui_checkmark.transform.localPosition = new Vector3(0, 0, -1);
            }

            // Payment happens here, before any unit is sent. It uses a copy of the cost passed
            // through ResetWorkers, so the stored cost keeps its worker counts for dispatch in
            // Update.
            Player.I.DecreaseResources(new ResourcesAmount(a.cost).ResetWorkers(), target.IsHall ? null : target as BaseMapObject);
            if (target is BaseMapObject)
            {
                target.currentAction_passive = actType;
            }

            actionsQueue.Add(a);
        }

        public void RemoveAction(ActionType actType, BaseObject target)
        {
            // A refund happens only when the action is queued and no unit has been dispatched yet.
            // Once the action appears in actionsInProgress, this call does nothing.
            var item = actionsQueue.FirstOrDefault(a => a.action == actType && a.target == target);
            var item2 = actionsInProgress.FirstOrDefault(a => a.action == actType && a.target == target);

            if (item != null && item2 == null)
            {
                actionsQueue.Remove(item);
                Player.Instance.AddResources(new ResourcesAmount(item.cost).ResetWorkers());
                if (item.gui_checkmark != null)
                {
                    Destroy(item.gui_checkmark);
                }
                // Clears the state that AddAction and Update set on the target.
                item.target.currentAction_passive = ActionType.Act_None;
                if (item.target is BaseMapObject)
                {
                    (item.target as BaseMapObject).neededWorkers = 0;
                }
            }
        }

        void Update()
        {
            if (actionsQueue.Count == 0)
            {
                return;
            }

            // A copy of the player's resources gates the loop. It is only read here, so every
            // check this frame sees the amounts from the start of the frame.
            ResourcesAmount myRealResources = new ResourcesAmount(Player.I.ResourcesHave);

            for (int i = 0; i < actionsQueue.Count && myRealResources.haveWorkers; i++)
            {
                Action curAction = actionsQueue[i];

                // An action the current resources cannot staff is skipped, so later, cheaper
                // actions can go first.
                if (!myRealResources.IsEnoughWorkers(curAction.cost))
                {
                    continue;
                }

                // Example: a cost of 2 worker and 1 fireman gives neededWorkers 3.
                if (curAction.target is BaseMapObject)
                {
                    (curAction.target as BaseMapObject).neededWorkers = curAction.cost.worker + curAction.cost.fireman + curAction.cost.wizard + curAction.cost.humorist;
                }

                Dictionary<House, PathInfo> housesWithPathes = new Dictionary<House, PathInfo>();

                // Paths come keyed by PathInfo. Inverting them gives one path per house, which
                // SortBy then uses to order the houses by path length.
                Dictionary<PathInfo, House> pathinfo = ObjectsManager.I.GetPathesToPerformAction(curAction.target, curAction.cost.WorkersTypes, false);

                pathinfo.Do(a => { housesWithPathes.Add(a.Value, a.Key); });

                List<House> houses = housesWithPathes.Keys.
                    SortBy((a, b) => housesWithPathes[a].length < housesWithPathes[b].length).ToList();

                foreach (House curHouse in houses)
                {
                    // Each house sends units of its own type until it runs out of free ones or the
                    // action has enough of that type. Example: a cost of 2 of that type with 3
                    // free units and none sent yet sends two units, and the loop stops at a count
                    // of 2.
                    while (curHouse.haveFreeWorkers && curAction.usedWorkesCountByType[curHouse.workerType] < curAction.cost[curHouse.workerType])
                    {
                        if (curHouse.workerType == ResourceType.Res_Humorist)
                        {
                            AudioManager.I.PlaySound(AudioClipId.sound_humorist_start_walk);
                        }

                        curAction.usedWorkers.Add(curHouse.SendWorker(curAction.target, curAction.action));
                        curAction.usedWorkesCountByType[curHouse.workerType]++;

                        // On the first dispatch the action joins actionsInProgress and gets its
                        // progress circle. Later dispatches skip this block.
                        if (actionsInProgress.FirstOrDefault(a => a == curAction) == null)
                        {
                            actionsInProgress.Add(curAction);
                            curAction.gui_circle = Instantiate(prefab_circle) as GameObject;
                            curAction.gui_circle.transform.parent = curAction.target.transform;
                            curAction.gui_circle.transform.localPosition = new Vector3(0, 0, -0.5f);
                            // Setting the parent to the checkmark keeps the circle's world
                            // position. The circle is then destroyed along with the checkmark.
                            curAction.gui_circle.transform.parent = curAction.gui_checkmark.transform;

                            // For castles, gremlins and sleepyheads, the circle is placed again
                            // relative to the checkmark rather than the target.
                            if (curAction.target is Castle || curAction.target is Gremlin || curAction.target.ObjectType == ObjectType.Obst_Slepyhead || curAction.target.ObjectType == ObjectType.Obst_Slepyhead2)
                            {
                                curAction.gui_circle.transform.localPosition = new Vector3(0, 0, 1);
                            }
                        }
                    }

                    // Once every type is fully staffed, the action leaves the queue. The i-- makes
                    // the loop's i++ revisit this index, where the next action now sits, and break
                    // stops sending from further houses. An action that is not fully staffed stays
                    // queued with its partial counts and is retried next frame.
                    if (curAction.usedWorkesCountByType.IsEnoughWorkers(curAction.cost))
                    {
                        actionsQueue.Remove(curAction);
                        i--;
                        break;
                    }
                }

            }
        }

        public void WorkerFinishedWork(Unit worker, ActionType actType, BaseObject target)
        {
            // Units are matched to their action by action type and target.
            var item2 = actionsInProgress.FirstOrDefault(a => a.action == actType && a.target == target);

            if (item2 == null)
            {
                return;
            }

            item2.usedWorkers.Remove(worker);

            // The action is complete only when its last dispatched unit finishes. Destroying the
            // checkmark also removes the circle parented under it.
            if (item2.usedWorkers.Count == 0)
            {
                if (target is BaseMapObject)
                {
                    target.currentAction_passive = ActionType.Act_None;
                }
                actionsInProgress.Remove(item2);
                if (item2.gui_checkmark != null)
                {
                    Destroy(item2.gui_checkmark);
                }
            }
        }

        public void WorkerArrived(Unit worker, ActionType actType, BaseObject target)
        {
            var item2 = actionsInProgress.FirstOrDefault(a => a.action == actType && a.target == target);
            if (item2 == null)
            {
                return;
            }

            // Unity's overloaded null check also treats an already destroyed checkmark as null, so
            // later arrivals do not destroy it again.
            if (item2.gui_checkmark != null)
            {
                if (target is BaseMapObject)
                {
                    // Map-object targets keep the checkmark until IsAllWorkersArrived reports
                    // true. Other targets drop it on the first arrival.
                    if ((target as BaseMapObject).IsAllWorkersArrived)
                    {
                        Destroy(item2.gui_checkmark);
                    }
                }
                else
                {
                    Destroy(item2.gui_checkmark);
                }
            }
        }
    }
}
