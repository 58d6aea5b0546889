/*
 * Plays level 1 through clicks and frames. Starting resources, objects and tasks come from the
 * level file, and nothing happens until Play is clicked. Clicked actions are sent to workers and
 * queue up to a limit, and finished actions change objects, resources and task counts.
 */
using TimeManagerEngine;
using UnityEngine;

public class LevelTests
{
    static ResourcesAmount Have
    {
        get { return Player.I.ResourcesHave; }
    }

    [Fact]
    public void LevelStartsFromItsFileAndWaitsForPlay()
    {
        Game.Load(1);
        Assert.Equal(10, Have.food);
        Assert.Equal(1, Have.worker);
        Assert.Equal(1, Have.humorist);
        Assert.IsType<BuildingArea>(GameObject.Find("sawmill_place").GetComponent<BaseObject>());
        Assert.Equal(ObjectType.Obj_Sawmill01, GameObject.Find("sawmill_place").GetComponent<BuildingArea>().build);
        Assert.IsType<Hall>(GameObject.Find("hall").GetComponent<BaseObject>());
        Assert.Equal(new[] { (int)TaskType.gather_food, (int)TaskType.build_sawmill01, (int)TaskType.restore_farm }, TaskManager.I.taskType);

        Game.Click("food");
        // Ten seconds pass and the food is still there, because game time scale stays 0 until Play
        // is clicked.
        Game.Wait(10);
        Assert.NotNull(GameObject.Find("food"));
        Assert.Equal(0f, AppTimer.I.gameTimeScale);
        Game.Click("Play");
        Assert.Equal(1f, AppTimer.I.gameTimeScale);
    }

    [Fact]
    public void ClickedActionsWaitForTheNearestFreeWorkers()
    {
        Game.Load(1);
        // A second house at x=250 and extra food at x=-250 change which worker gets sent.
        var near = (House)GameLogicManager.I.CreateObject(ObjectType.Obj_House01, new Vector3(250, 0, 0), "near_house");
        GameLogicManager.I.CreateObject(ObjectType.Res_Food, new Vector3(-250, 0, 0), "more_food");
        Game.Wait(0);
        Game.Click("Play");

        // Clicking logs costs 2 food (10 to 8). The added house's worker leaves while the worker
        // in "house" stays home, and a checkmark is parented to the target until the action
        // starts.
        Game.Click("logs");
        Assert.Equal(8, Have.food);
        Assert.False(near.workers[0].isAtHome);
        Assert.True(GameObject.Find("house").GetComponent<House>().workers[0].isAtHome);
        var checkmark = GameObject.Find("Checkmark(Clone)");
        Assert.Equal("logs", checkmark.transform.parent.gameObject.name);
        Game.Wait(2);
        Assert.Null(GameObject.Find("Checkmark(Clone)"));

        Game.Click("sleepyhead");
        // Sounds are checked through the captured console log.
        Assert.Contains("sound_humorist_start_walk", Game.Log.ToString());

        string[] names = { "house", "humorist_house", "food", "more_food", "wood", "stone", "gem", "waterlily", "sawmill_place", "tree_place", "farm", "hall", "near_house" };
        foreach (var name in names)
        {
            Game.Click(name);
        }
        // Thirteen more clicks fill the queue to MaxActionsInQueue. near_house, clicked last, gets
        // no passive action.
        Assert.Equal(ActionsQueueManager.MaxActionsInQueue, ActionsQueueManager.I.actionsQueue.Count);
        Assert.Equal(ActionType.Act_None, near.currentAction_passive);

        int wood = Have.wood;
        // Clicking the queued farm again takes its action back out: the 3 wood is returned, the
        // queue shrinks by one and the farm has no passive action.
        Game.Click("farm");
        Assert.Equal(wood + 3, Have.wood);
        Assert.Equal(ActionsQueueManager.MaxActionsInQueue - 1, ActionsQueueManager.I.actionsQueue.Count);
        Assert.Equal(ActionType.Act_None, GameObject.Find("farm").GetComponent<BaseObject>().currentAction_passive);

        Game.Click("hall");
        Assert.Equal(3, Have.food);
        Assert.Equal(ActionsQueueManager.MaxActionsInQueue - 1, ActionsQueueManager.I.actionsQueue.Count);
    }

    [Fact]
    public void FinishedActionsChangeTheMapAndCompleteTasks()
    {
        Game.Load(1);
        int completed = 0;
        TaskManager.I.event_tasksCompleted += () => completed++;
        Game.Click("Play");
        foreach (var name in new[] { "food", "logs", "sawmill_place", "farm", "house" })
        {
            Game.Click(name);
        }
        // One minute is enough for all five actions to finish.
        Game.Wait(60);

        Assert.Null(GameObject.Find("food"));
        Assert.Null(GameObject.Find("logs"));
        Assert.Null(GameObject.Find("sawmill_place"));
        // These totals follow from gathering, building the sawmill, changing the farm to Farm01
        // and upgrading the house to House02 with two workers.
        Assert.Equal(new[] { 13, 10, 5 }, new[] { Have.food, Have.wood, Have.stone });
        var sawmill = GameObject.Find("Obj_Sawmill01").GetComponent<ProductionBuilding>();
        Assert.Equal(ObjectType.Res_Wood, sawmill.product.ObjectType);
        Assert.Equal(ObjectType.Obj_Farm01, GameObject.Find("farm").GetComponent<BaseObject>().ObjectType);
        var house = GameObject.Find("house").GetComponent<House>();
        Assert.Equal(ObjectType.Obj_House02, house.ObjectType);
        Assert.Equal(2, house.workers.Count);
        // Each of the three tasks reaches a count of 1, and the tasks-completed event fires once.
        Assert.Equal(new[] { 1, 1, 1 }, TaskManager.I.taskHaveAmount);
        Assert.Equal(1, completed);
    }
}
