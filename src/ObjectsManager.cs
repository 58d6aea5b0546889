/*
 * For every House in the scene whose worker type is in the given list, and that has a free worker
 * when onlyWithFreeWorkers is set, it records the straight-line distance from the house to the
 * target. No match gives an empty dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class ObjectsManager : wqLocalSingletonBehaviour<ObjectsManager>
    {
        public Dictionary<PathInfo, House> GetPathesToPerformAction(BaseObject target, List<ResourceType> workerTypes, bool onlyWithFreeWorkers)
        {
            var pathes = new Dictionary<PathInfo, House>();
            foreach (var house in FindObjectsOfType<House>())
            {
                if (workerTypes.Contains(house.workerType) && (!onlyWithFreeWorkers || house.haveFreeWorkers))
                {
                    // Each key is a new PathInfo and PathInfo does not override equality, so two
                    // houses at the same distance never clash as keys.
                    pathes.Add(new PathInfo { length = Vector3.Distance(house.transform.position, target.transform.position) }, house);
                }
            }
            return pathes;
        }
    }
}
