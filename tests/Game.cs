/*
 * Shared helpers that start a level with a fresh temporary save folder and capture console output
 * in Log. They also advance frames at 30 per second and click named UI items. Tests run one at a
 * time because these helpers change global state.
 */
using System;
using System.IO;
using TimeManagerEngine;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static StringWriter Log;

    public static void Load(int level)
    {
        Application.Quit();
        Console.SetOut(Log = new StringWriter());
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Player.I.CurrentLevel = level;
        Application.levels["Game"] = GameScene.Load;
        Application.LoadLevel("Game");
        Wait(0.1f);
    }

    public static void Wait(float seconds)
    {
        // The bound is inclusive, so Wait(0) still runs one frame and Wait(1) runs 31.
        for (int i = 0; i <= seconds * 30; i++)
        {
            Application.RunFrame(1f / 30);
        }
    }

    public static void Click(string name)
    {
        GameObject.Find(name).GetComponent<tk2dUIItem>().Click();
        Wait(0);
    }
}
