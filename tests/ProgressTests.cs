/*
 * Plays levels to check trophies, lantern levels and stars, boosts, gremlins and saved progress. A
 * trophy counts as earned when Player.I.achievements holds 1 for it.
 * AchievementManager.I.earnedList records trophies in the order they were earned.
 */
using TimeManagerEngine;
using UnityEngine;
using static TimeManagerEngine.BoostsManager;

public class ProgressTests
{
    static string Title
    {
        get { return GameObject.Find("Title").GetComponent<tk2dTextMesh>().text; }
    }

    static void Earned(params AchievementType[] types)
    {
        foreach (var type in types)
        {
            Assert.Equal(1, Player.I.achievements[(int)type]);
        }
    }

    [Fact]
    public void TrophiesAreEarnedInPlayOnceAndShownOneAtATime()
    {
        Game.Load(1);
        // Trophies this level cannot award are marked earned first. The test then expects ten new
        // ones, with AllTrophies last.
        var earlier = new[] { AchievementType.FirstLantern, AchievementType.SecondLantern, AchievementType.ThirdLantern, AchievementType.FourthLantern,
            AchievementType.FifthLantern, AchievementType.SixthLantern, AchievementType.SeventhLantern, AchievementType.Diplomat,
            AchievementType.Expert01, AchievementType.Expert02, AchievementType.Expert03 };
        foreach (var type in earlier)
        {
            Player.I.achievements[(int)type] = 1;
        }
        Game.Click("Play");
        // Food goes from the level's 10 to 50 while no resource reaches 100. The next 50 food
        // takes it to 100.
        Player.I.AddResources(new ResourcesAmount { food = 40, wood = 30, stone = 40, gem = 45 });
        Assert.Equal(0, Player.I.achievements[(int)AchievementType.AnyResource100]);
        Player.I.AddResources(new ResourcesAmount { food = 50 });
        Game.Wait(0);
        // The popup shows one trophy title and keeps it for at least 2.5 more seconds. One second
        // later it shows the next one.
        Assert.Equal("achievements_txt_goal06_name", Title);
        Game.Wait(2.5f);
        Assert.Equal("achievements_txt_goal06_name", Title);
        Game.Wait(1);
        Assert.Equal("achievements_txt_goal07_name", Title);

        foreach (var name in new[] { "logs", "tree_place", "sawmill_place", "waterlily" })
        {
            Game.Click(name);
        }
        Game.Wait(30);
        foreach (var name in new[] { "FreezeTime", "MovementSpeed", "WorkSpeed", "gremlin" })
        {
            Game.Click(name);
        }
        Game.Wait(20);

        Earned(AchievementType.EachResource50, AchievementType.AnyResource100, AchievementType.Sinker, AchievementType.Gardener, AchievementType.Builder,
            AchievementType.TimeMasters, AchievementType.Pupil, AchievementType.Boatman, AchievementType.MusicLover, AchievementType.AllTrophies);
        // Ten entries and ten distinct ones, so no trophy was recorded twice.
        Assert.Equal(10, AchievementManager.I.earnedList.Distinct().Count());
        Assert.Equal(10, AchievementManager.I.earnedList.Count);
        Assert.Equal(AchievementType.AllTrophies, AchievementManager.I.earnedList.Last());
    }

    [Fact]
    public void NoTrophiesWhenTheyAreOff()
    {
        Game.Load(1);
        Application.Quit();
        // The setting is changed between quitting and reloading, so the new scene starts with
        // trophies off.
        ProjectSettings.I.isTrophiesEnabled = false;
        Application.LoadLevel("Game");
        Game.Wait(0.1f);
        Game.Click("Play");
        Player.I.AddResources(new ResourcesAmount { food = 100, wood = 100, stone = 100, gem = 100 });
        Game.Click("logs");
        Game.Wait(10);
        Assert.Null(GameObject.Find("logs"));
        // Resources past 100 and a finished action still leave every achievement at 0.
        Assert.All(Player.I.achievements, a => Assert.Equal(0, a));
    }

    [Fact]
    public void LanternsStarsAndTheLastLevel()
    {
        // Each lantern level loads level 26's scene and then switches CurrentLevel. It must earn
        // the i-th lantern trophy and 3 stars, and levelStars is indexed by the level number minus
        // one.
        var lanterns = new[] { 26, 28, 30, 32, 34, 36 };
        for (int i = 0; i < lanterns.Length; i++)
        {
            Game.Load(26);
            Player.I.CurrentLevel = lanterns[i];
            Game.Click("Play");
            Game.Click("lantern_place");
            Game.Wait(10);
            Assert.Equal(new[] { AchievementType.FirstLantern + i }, AchievementManager.I.earnedList);
            Assert.Equal(3, Player.I.levelStars[lanterns[i] - 1]);
        }

        Game.Load(37);
        for (int level = 0; level < 36; level++)
        {
            // Levels 1-14 get 3 stars and levels 15-36 get 2. That earns Expert01, Expert02 and
            // Diplomat but not Expert03, which the next run earns with 3 stars on all 36 levels.
            Player.I.levelStars[level] = level < 14 ? 3 : 2;
        }
        Game.Click("Play");
        Game.Click("lantern_place");
        Game.Wait(10);
        Earned(AchievementType.SeventhLantern, AchievementType.Expert01, AchievementType.Expert02, AchievementType.Diplomat);
        Assert.Equal(0, Player.I.achievements[(int)AchievementType.Expert03]);

        Game.Load(37);
        for (int level = 0; level < 36; level++)
        {
            Player.I.levelStars[level] = 3;
        }
        Game.Click("Play");
        Game.Click("lantern_place");
        Game.Wait(10);
        Earned(AchievementType.Expert03);
    }

    [Fact]
    public void BoostsCoolDownAndSpeedUpWalkingWorkAndStopTheTimer()
    {
        Game.Load(1);
        var boosts = BoostsManager.I.boosts;
        var timer = Object.FindObjectOfType<TimerPanel>();
        Game.Click("Play");
        Game.Click("FreezeTime");
        // The first click does not activate FreezeTime. After 30 seconds every boost is ready.
        Assert.False(boosts[BoostType.FreezeTime].isActive);

        Game.Wait(30);
        Assert.True(boosts.Values.All(b => b.isReadyToUse));
        Game.Click("FreezeTime");
        float levelTime = timer.levelTime;
        Game.Wait(5);
        // While FreezeTime runs, levelTime does not move, and the boost is no longer ready.
        Assert.Equal(levelTime, timer.levelTime);
        Assert.False(boosts[BoostType.FreezeTime].isReadyToUse);

        Game.Click("MovementSpeed");
        Game.Click("WorkSpeed");
        Game.Click("logs");
        // With both speed boosts the logs are taken within 3.4 seconds, and three seconds later
        // the timer is moving again.
        Game.Wait(3.4f);
        Assert.Null(GameObject.Find("logs"));
        Game.Wait(3);
        Assert.True(timer.levelTime > levelTime);
    }

    [Fact]
    public void GremlinsAppearOnTimeAndWorkersRemoveThem()
    {
        Game.Load(1);
        Gremlin created = null;
        int destroyed = 0;
        EnemyManager.I.gremlinWasCreated_event += g => created = g;
        EnemyManager.I.gremlinWasDestroied_event += () => destroyed++;
        // Game time is stopped before Play, so only time after Play counts. No gremlin appears by
        // 19.5 seconds of play, and one appears by 20.5.
        Game.Wait(30);
        Game.Click("Play");
        Game.Wait(19.5f);
        Assert.Null(created);
        Game.Wait(1);
        Assert.Equal("gremlin", created.name);

        Game.Click("gremlin");
        // A worker sent to the gremlin removes it within 10 seconds, and the destroyed event fires
        // once.
        Game.Wait(10);
        Assert.Null(GameObject.Find("gremlin"));
        Assert.Equal(1, destroyed);
    }

    [Fact]
    public void TheTimerGivesStarsAndProgressIsSaved()
    {
        Game.Load(1);
        Player.I.levelStars[0] = 3;
        Player.I.MusicVolume = 30;
        Player.I.TutorialEnabled = false;
        Game.Click("Play");
        // After 125 seconds of play the level's current star count has dropped to 2.
        Game.Wait(125);
        Assert.Equal(2, Player.I.currStarsAmount);
        foreach (var name in new[] { "food", "sawmill_place", "farm" })
        {
            Game.Click(name);
        }
        Game.Wait(40);
        Assert.Equal(3, Player.I.levelStars[0]);
        Player.I.levelStars[0] = 1;
        Player.I.CurrentLevel = 2;

        // After Application.Quit the values read back are those stored before the two edits above:
        // 3 stars and level 1, along with the music volume, the tutorial setting and the Builder
        // trophy.
        Application.Quit();
        Assert.Equal(3, Player.I.levelStars[0]);
        Assert.Equal(1, Player.I.CurrentLevel);
        Assert.Equal(30f, Player.I.MusicVolume);
        Assert.False(Player.I.TutorialEnabled);
        Earned(AchievementType.Builder);
    }
}
