// The console host: the Unity player's part. It picks the level (standing in for the level map),
// keeps the save in a folder, loads the scene "Game" and runs frames at 30 per second between commands.
using System;
using System.IO;
using TimeManagerEngine;
using UnityEngine;

const float FrameTime = 1f / 30;

// The save folder is the second argument, or "save" if there is none, resolved against the current
// directory at start.
Application.persistentDataPath = Path.GetFullPath(args.Length > 1 ? args[1] : "save");
// The first argument is the level number, set before the scene loads, as the test helper also
// does.
Player.I.CurrentLevel = int.Parse(args[0]);
Application.levels["Game"] = GameScene.Load;
Application.LoadLevel("Game");
// One second of frames runs before the first command is read.
Run(30);

string line;
// Reads commands until input ends or "quit" is typed; after each command the loop runs its frames,
// one unless "wait" sets more, so a click takes effect at once.
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Trim().Split(' ', 2);
    int frames = 1;
    if (words[0] == "click")
    {
        var target = GameObject.Find(words[1]);
        if (target == null || target.GetComponent<tk2dUIItem>() == null)
        {
            Console.WriteLine("nothing to click named " + words[1]);
        }
        else
        {
            target.GetComponent<tk2dUIItem>().Click();
        }
    }
    else if (words[0] == "wait")
    {
        // Seconds become a frame count by dividing by the frame time and truncating, so a wait
        // shorter than one frame runs no frames.
        frames = (int)(float.Parse(words[1]) / FrameTime);
    }
    else if (words[0] == "show")
    {
        Console.WriteLine("resources: " + string.Join(", ", Enum.GetValues<ResourceType>().Select(t => t + " " + Player.I.ResourcesHave[t])));
        foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        {
            Show(root, 0);
        }
    }
    Run(frames);
}
Application.Quit();

static void Run(int frames)
{
    for (int i = 0; i < frames; i++)
    {
        Application.RunFrame(FrameTime);
    }
}

// Prints the name indented two spaces per level, adds any non-empty tk2dTextMesh text after a
// colon, and then recurses only into active children, so inactive subtrees are left out.
static void Show(Transform t, int depth)
{
    var text = t.GetComponent<tk2dTextMesh>();
    Console.WriteLine(new string(' ', depth * 2) + t.gameObject.name + (text != null && !string.IsNullOrEmpty(text.text) ? ": " + text.text : ""));
    for (int i = 0; i < t.childCount; i++)
    {
        if (t.GetChild(i).gameObject.activeSelf)
        {
            Show(t.GetChild(i), depth + 1);
        }
    }
}
