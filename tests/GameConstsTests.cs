/*
 * Checks the GameConsts lookups: upgrade chains, ranges of consecutive object types, text keys for
 * tasks and trophies, and action durations.
 */
using System;
using TimeManagerEngine;

public class GameConstsTests
{
    [Fact]
    public void UpgradesFollowTheirChains()
    {
        Assert.Equal(ObjectType.Obj_House02, GameConsts.GetUpgradeType(ObjectType.Obj_House01));
        Assert.Equal(ObjectType.Obj_House03, GameConsts.GetUpgradeType(ObjectType.Obj_House02));
        Assert.Equal(ObjectType.Obj_None, GameConsts.GetUpgradeType(ObjectType.Obj_House03));
        // The last house ends its chain with Obj_None, while Farm03 leads back to Farm01.
        Assert.Equal(ObjectType.Obj_Farm01, GameConsts.GetUpgradeType(ObjectType.Obj_Farm03));
        Assert.Equal(ObjectType.Obj_None, GameConsts.GetUpgradeType(ObjectType.Obj_Hall));
    }

    [Fact]
    public void NumberedRunsHoldBothEnds()
    {
        var runs = new (Func<ObjectType, bool>, ObjectType)[]
        {
            (GameConsts.IsHouse, ObjectType.Obj_House01), (GameConsts.IsMill, ObjectType.Obj_Mill01),
            (GameConsts.IsSawmill, ObjectType.Obj_Sawmill01), (GameConsts.IsQuarry, ObjectType.Obj_Quarry01),
            (GameConsts.IsMine, ObjectType.Obj_Mine01)
        };
        // Each run covers three consecutive enum values starting at first. The values first-1 and
        // first+3 fall outside the run, and first and first+2 fall inside it.
        foreach (var (isInRun, first) in runs)
        {
            Assert.False(isInRun(first - 1));
            Assert.True(isInRun(first));
            Assert.True(isInRun(first + 2));
            Assert.False(isInRun(first + 3));
        }
    }

    [Fact]
    public void TextsAndTimes()
    {
        Assert.Equal("goal_txt_goal65", GameConsts.TaskToString(TaskType.CraftType_LightUpCitadel));
        // The task text lookup also takes an int, and build_lantern gives the same key as
        // CraftType_LightUpCitadel.
        Assert.Equal("goal_txt_goal65", GameConsts.TaskToString((int)TaskType.build_lantern));
        // Every achievement must give a title key that starts with achievements_txt_ and a body
        // key that ends with _description.
        foreach (AchievementType type in Enum.GetValues(typeof(AchievementType)))
        {
            GameConsts.GetTrophieStrings((int)type, out string title, out string body);
            Assert.StartsWith("achievements_txt_", title);
            Assert.EndsWith("_description", body);
        }
        Assert.Equal(5f, GameConsts.GetActionTime(ActionType.Act_Obj_Build));
        Assert.Equal(20f, GameConsts.GetActionTime(ActionType.Act_Obj_SpeedUpProduction));
        // Act_None has a duration of 0.
        Assert.Equal(0f, GameConsts.GetActionTime(ActionType.Act_None));
    }
}
