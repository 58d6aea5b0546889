/*
 * A house that keeps its worker list filled to the count encoded in its type name and sends a free
 * worker to a target. Each new worker adds one unit of the house's worker resource to the player,
 * and SendWorker takes one away when the worker leaves.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class House : BaseMapObject
    {
        public List<Unit> workers = new List<Unit>();

        /// <summary>
        /// Fireman, wizard and humorist houses give their own worker kinds; every other house gives
        /// plain workers.
        /// </summary>
        public ResourceType workerType
        {
            get
            {
                if (GameConsts.IsFiremanHouse(ObjectType))
                {
                    return ResourceType.Res_Fireman;
                }
                if (GameConsts.IsWizardHouse(ObjectType))
                {
                    return ResourceType.Res_Wizard;
                }
                if (GameConsts.IsHumoristHouse(ObjectType))
                {
                    return ResourceType.Res_Humorist;
                }
                return ResourceType.Res_Worker;
            }
        }

        public bool haveFreeWorkers
        {
            get { return workers.Any(w => w.isAtHome); }
        }

        public ResourcesAmount OneWorker()
        {
            var amount = new ResourcesAmount();
            amount[workerType] = 1;
            return amount;
        }

        void Update()
        {
            string type = ObjectType.ToString();
            // The count is the last two characters of the ObjectType name: a name ending in 03
            // keeps three workers. A name not ending in two digits makes int.Parse throw.
            while (workers.Count < int.Parse(type.Substring(type.Length - 2)))
            {
                var go = new GameObject("Worker");
                // New workers stay inactive at home until they are sent out.
                go.SetActive(false);
                var worker = go.AddComponent<Worker>();
                worker.home = this;
                workers.Add(worker);
                Player.I.AddResources(OneWorker());
            }
        }

        public Unit SendWorker(BaseObject target, ActionType action)
        {
            // Needs a worker at home; First throws when there is none, which haveFreeWorkers can
            // test beforehand.
            var worker = (Worker)workers.First(w => w.isAtHome);
            Player.I.DecreaseResources(OneWorker(), null);
            worker.isAtHome = false;
            worker.transform.position = transform.position;
            worker.gameObject.SetActive(true);
            // The work routine runs as a coroutine on the worker, not on the house.
            worker.StartCoroutine(worker.Working((BaseMapObject)target, action));
            return worker;
        }
    }
}
