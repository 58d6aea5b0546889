/*
 * Drives the tutorial levels with scripts. In a script a float waits that many seconds, a string
 * starting with "Step" asserts that the step object exists, and any other string clicks the object
 * with that name. Each test then checks where its tutorial ends: map objects, queue, time scale,
 * arrows or the timer.
 */
using TimeManagerEngine;
using UnityEngine;

public class TutorialTests
{
    static void Play(int level, params object[] script)
    {
        Game.Load(level);
        Run("Play");
        Run(script);
    }

    static void Run(params object[] script)
    {
        foreach (var item in script)
        {
            // Only floats and strings are expected. Anything else fails the string cast.
            if (item is float)
            {
                Game.Wait((float)item);
            }
            else if (((string)item).StartsWith("Step"))
            {
                Assert.NotNull(GameObject.Find((string)item));
            }
            else
            {
                Game.Click((string)item);
            }
        }
    }

    static BaseObject Map(string name)
    {
        return GameObject.Find(name).GetComponent<BaseObject>();
    }

    [Fact]
    public void Tutorial02GathersBuildsWaitsForProductAndRepairs()
    {
        Play(2, "Step0", "OnResource1Button_Clicked", "Step1", "OnResource2Button_Clicked", 9f, "Step2", "OnBuildingArea_Clicked", 9f, "Step3",
            22f, "Step4", "HandleRes2Clicked", "HandleRes2Clicked", 8f, "Step5", "OnRepairFarm_Clicked", 10f);
        // Once the farm repair finishes, no step and no UIBlocker is left.
        Assert.Null(GameObject.Find("Step5"));
        Assert.Null(GameObject.Find("UIBlocker"));
        Assert.Equal(ObjectType.Obj_Farm01, Map("farm").ObjectType);
    }

    [Fact]
    public void Tutorial03ShowsTheTimerWhenTheWorkerIsBack()
    {
        Play(3, "Step0", "OnActionRes1Button_Clicked", "OnActionRes2Button_Clicked", "Step1", "OnActionPavilionButton_Clicked", 5f, "Step2");
        var arrow = GameObject.Find("arrowTimer").transform.position;
        // The timer arrow sits 300 units right of the timer panel. Only x and y are compared, so
        // its depth is ignored.
        Assert.Equal(Object.FindObjectOfType<TimerPanel>().transform.position + Vector3.right * 300, new Vector3(arrow.x, arrow.y, 0));
    }

    [Fact]
    public void Tutorial04PausesWhileAnActionIsDequeued()
    {
        Play(4, "Step0", "OnActionQueueButton_Clicked", "Step1", 0.5f);
        // Half a second into step 1 game time is paused. It goes back to 1 after the dequeue step,
        // which leaves the queue empty.
        Assert.Equal(0f, AppTimer.I.gameTimeScale);
        Run("OnActionQueueButton_Clicked", "Step2", "OnActionDequeuButton_Clicked", "Step3");
        Assert.Equal(1f, AppTimer.I.gameTimeScale);
        Assert.Empty(ActionsQueueManager.I.actionsQueue);
    }

    [Fact]
    public void Tutorial06FollowsRestoredBuildingsToTheSleepyhead()
    {
        Play(6, "Step0", "OnTutorialButton_ClickedFromBeehive", "beehive_place", 8f, "Step1", "OnTutorialButton_ClickedFromSawmill", "Step2",
            "OnTutorialButton_ClickedFromHumoristHouse", "humorist_place", 10f, "Step3", "OnTutorialButton_ClickedFromHumoristHouse2", "wizard_place", 10f, "Step4");
        // At step 4 the sleepyhead's collider is disabled, so Physics.RaycastAll skips it.
        Assert.False(Map("sleepyhead").GetComponent<SphereCollider>().enabled);
        Run("OnTutorialButton_ClickedSleepyhead", "Step5", "sleepyhead", 10f);
        Assert.Null(GameObject.Find("sleepyhead"));
    }

    [Fact]
    public void Tutorial07WaitsForTheSpeedBoost()
    {
        // Step0 is checked again after 0.2 seconds to show that it waits, here for the
        // MovementSpeed boost, before Step1.
        Play(7, "Step0", 0.2f, "Step0", "MovementSpeed", "Step1", "OnTutorialButton_Clicked", "Step2");
        Assert.Equal(ActionType.Act_Res_Take, Map("food").currentAction_passive);
    }

    [Fact]
    public void Tutorial08OrdersTheMarket()
    {
        Play(8, "Step0", "OnActionMarketButton_Clicked", "Step1");
        Assert.Equal(ActionType.Act_Obj_Work, Map("hall").currentAction_passive);
    }

    [Fact]
    public void Tutorial09QueuesThreeAndDequeuesOne()
    {
        Play(9, "Step0", "OnActionQueueButton_Clicked", "OnActionQueueButton_Clicked", "Step0", "OnActionQueueButton_Clicked", "Step1", "OnActionDequeuButton_Clicked", "Step2");
        // Of three queued actions one is removed, leaving a single entry, and stone has no passive
        // action.
        Assert.Equal(ActionType.Act_None, Map("stone").currentAction_passive);
        Assert.Single(ActionsQueueManager.I.actionsQueue);
    }

    [Fact]
    public void Tutorial10WaitsForTheHallsWork()
    {
        Play(10, "Step0", "OnHallBtn_clicked", "OnHallBtn_clicked", 1f);
        // The two hall clicks end Step0 within a second, and Step1 appears five seconds later.
        Assert.Null(GameObject.Find("Step0"));
        Run(5f, "Step1");
    }

    [Fact]
    public void Tutorial12ShowsBoostsThenTheGremlin()
    {
        Play(12);
        // Level 12 starts with the timer running and no step shown. Step0 only appears after 31
        // seconds.
        Assert.False(Object.FindObjectOfType<TimerPanel>().PauseTimer);
        Assert.Null(GameObject.Find("Step0"));
        Run(31f, "Step0", "FreezeTime", 10f, "Step1");
        // The tip arrow is parented to the gremlin.
        Assert.Equal("gremlin", GameObject.Find("arrow").transform.parent.name);
        Run("OnTip_clicked", "Step2", 10f, "Step3");
        Assert.Null(GameObject.Find("gremlin"));
    }

    [Fact]
    public void TutorialsTurnOffAndOnAgain()
    {
        Game.Load(2);
        var player = Player.I;
        Assert.True(TutorialsManager.I.HasImplementationForLevel(12));
        Assert.False(TutorialsManager.I.HasImplementationForLevel(1));
        // On level 2 the timer starts paused.
        Assert.True(Object.FindObjectOfType<TimerPanel>().PauseTimer);
        Run("Play", "Step0");

        // Turning tutorials off removes the tutorial and the blocker at once. After turning them
        // back on, Step0 returns only after Play is clicked again, and Player.I is still the same
        // object.
        Player.I.TutorialEnabled = false;
        Assert.Null(GameObject.Find("Tutorial2(Clone)"));
        Assert.Null(GameObject.Find("UIBlocker"));
        Player.I.TutorialEnabled = true;
        Game.Wait(0.1f);
        Assert.Null(GameObject.Find("Step0"));
        Run("Play", "Step0");
        Assert.Same(player, Player.I);
    }
}
