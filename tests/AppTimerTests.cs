/*
 * Checks that game time advances by the frame time times gameTimeScale and that guiDTime uses its
 * own scale. It also checks that the scale-changed event fires only when the value really changes.
 */
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;

public class AppTimerTests
{
    [Fact]
    public void GameTimeFollowsItsScaleAndGuiTimeItsOwn()
    {
        Application.Quit();
        var changes = new List<float>();
        AppTimer.I.event_GameTimeScaleChanged += changes.Add;
        AppTimer.I.gameTimeScale = 2;
        AppTimer.I.gameTimeScale = 2;
        AppTimer.I.guiTimeScale = 0.5f;
        float start = AppTimer.I.gameTime;

        // Half a second at scale 2 adds 1 to game time; at GUI scale 0.5 the GUI step is 0.25.
        Application.RunFrame(0.5f);
        Assert.Equal(start + 1, AppTimer.I.gameTime, 3);
        Assert.Equal(0.25f, AppTimer.I.guiDTime, 3);

        AppTimer.I.gameTimeScale = 0;
        Application.RunFrame(0.5f);
        Assert.Equal(start + 1, AppTimer.I.gameTime, 3);
        // Setting 2 twice raised the event once, so the list holds only 2 and then 0.
        Assert.Equal(new[] { 2f, 0f }, changes);
    }
}
