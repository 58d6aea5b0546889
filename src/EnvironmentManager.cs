/*
 * Rebuilds the environment layer: it removes every current child and creates one empty, named
 * child for each level item at the item's x and y.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class EnvironmentManager : wqLocalSingletonBehaviour<EnvironmentManager>
    {
        public void LoadData(List<LDLevel.Item> items)
        {
            // Children are walked from the last index down, so removing one never shifts the index
            // of a child still to be visited.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            foreach (var item in items)
            {
                var go = new GameObject(item.name);
                go.transform.parent = transform;
                // A z of 5 lies between the hex grid cells at 10 and the map objects at 0.
                go.transform.localPosition = new Vector3(item.x, item.y, 5);
            }
        }
    }
}
