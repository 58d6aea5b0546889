/*
 * Checks what is drawn and heard. This covers background tiles and environment objects from the
 * level file, the background render made while the game is still paused, sound and music volumes
 * from the player's settings, and the animation library each object uses.
 */
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;

public class PresentationTests
{
    [Fact]
    public void BackgroundIsDrawnFromTheLevelFileWhileTheGameWaits()
    {
        Game.Load(1);
        Assert.Equal(9, HexGrid.I.transform.childCount);
        Assert.Equal("rock", EnvironmentManager.I.transform.GetChild(1).gameObject.name);
        Assert.Equal(0f, AppTimer.I.gameTimeScale);

        // During the wait the background camera renders once into a 1024x768 texture that the
        // material then shows. The camera is then deactivated, and the game is still paused.
        Game.Wait(1.5f);
        Assert.Contains("Camera BackgroundCamera renders", Game.Log.ToString());
        Assert.Contains("into 1024x768 texture", Game.Log.ToString());
        Assert.Same(BackgroundRenderTexture.I.backRTexture, BackgroundRenderTexture.I.backMaterial.mainTexture);
        Assert.False(BackTextureManager.I.backTextureCamera.gameObject.activeSelf);
        Assert.Equal(0f, AppTimer.I.gameTimeScale);

        // Loading one entry replaces all the previous tiles, leaving a single child.
        HexGrid.I.LoadData(new List<int[]> { new[] { 3, 1 } });
        Assert.Equal(1, HexGrid.I.transform.childCount);
        Assert.Equal(new Vector3(224, 48, 10), HexGrid.I.transform.GetChild(0).position);
    }

    [Fact]
    public void SoundsAndMusicPlayAtThePlayersVolumes()
    {
        Game.Load(1);
        Player.I.SoundVolume = 50;
        Game.Click("Play");
        // Player volumes are divided by 100: 50 plays at 0.5, and 40 later sets the music to 0.4.
        Assert.Contains("AudioSource plays sound_btn_click at volume 0.5", Game.Log.ToString());

        var music = AudioManager.I.GetComponent<AudioSource>();
        Game.Wait(1.5f);
        Assert.Equal("music_game", music.clip.name);
        Assert.Equal(1f, music.volume, 3);
        Player.I.MusicVolume = 40;
        Assert.Equal(0.4f, music.volume, 3);

        // Starting the same music again fades it. Half a second later the volume is between 0.1
        // and 0.3, and two seconds after that it is back at 0.4.
        AudioManager.I.PlayMusic(AudioClipId.music_game);
        Game.Wait(0.5f);
        Assert.InRange(music.volume, 0.1f, 0.3f);
        Game.Wait(2);
        Assert.Equal(0.4f, music.volume, 3);
    }

    [Fact]
    public void WaterliliesAnimateWithTheirOwnLibrary()
    {
        Game.Load(1);
        Assert.Same(GameObject.Find("WaterlilyAnimation").GetComponent<tk2dSpriteAnimation>(), GameObject.Find("waterlily").GetComponent<tk2dSpriteAnimator>().Library);
        // Objects without an animation, such as logs, have no animator at all.
        Assert.Null(GameObject.Find("logs").GetComponent<tk2dSpriteAnimator>());
    }
}
