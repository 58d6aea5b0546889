/*
 * Runs one job as a coroutine. The worker walks to the target, registers its arrival, waits out
 * the action time scaled by the work-speed boost and reports finishing. It completes the action
 * once no workers remain on it, then walks home, deactivates itself and adds home.OneWorker() to
 * the player's resources.
 */
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
    public class Worker : Unit
    {
        public const float Speed = 100f;

        public IEnumerator Working(BaseMapObject target, ActionType action)
        {
            yield return StartCoroutine(Walk(target.transform.position));
            target.arrivedWorkers++;
            ActionsQueueManager.I.WorkerArrived(this, action, target);

            for (float time = GameConsts.GetActionTime(action); time > 0; time -= AppTimer.I.gameDTime * BoostsManager.I.WorkSpeedCoeff)
            {
                yield return null;
            }

            // Fetched before WorkerFinishedWork so the entry can still be checked afterwards for
            // an empty usedWorkers list.
            var item = ActionsQueueManager.I.actionsInProgress.FirstOrDefault(a => a.action == action && a.target == target);
            ActionsQueueManager.I.WorkerFinishedWork(this, action, target);
            if (item != null && item.usedWorkers.Count == 0)
            {
                GameLogicManager.I.CompleteAction(item);
            }

            yield return StartCoroutine(Walk(home.transform.position));
            isAtHome = true;
            gameObject.SetActive(false);
            Player.I.AddResources(home.OneWorker());
            if (unitReturnedHome_event != null)
            {
                unitReturnedHome_event();
            }
        }

        IEnumerator Walk(Vector3 to)
        {
            while (transform.position != to)
            {
                // For example, coefficient 1 and dTime 0.02 give 2-unit steps; the last step lands
                // exactly on the target and ends the loop.
                transform.position = Vector3.MoveTowards(transform.position, to, Speed * BoostsManager.I.MovementSpeedCoeff * AppTimer.I.gameDTime);
                yield return null;
            }
        }
    }
}
