/*
 * Builds the Game scene in code instead of from an asset. Global singletons are made only once,
 * guarded by AppTimer.Inited; each load then creates the cameras, the scene managers, the GUI and
 * the tutorial prefabs. Make adds a component to a new, inactive GameObject, sets its listed
 * fields by reflection and only then activates it, so Awake sees the fields. The order of creation
 * matters: GameLogicManager exists before EnemyManager subscribes to it, and the tk2dCamera exists
 * before BackTextureManager is handed tk2dCamera.Instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace TimeManagerEngine
{
    public static class GameScene
    {
        public static void Load()
        {
            if (!AppTimer.Inited)
            {
                Make<Player>("Player", null);
                Make<ProjectSettings>("ProjectSettings", null);
                Make<AppTimer>("AppTimer", null);
                var clips = new List<AudioClipEntity>();
                foreach (AudioClipId id in Enum.GetValues(typeof(AudioClipId)))
                {
                    // Generated silent clips: mono at 44100 samples per second, so music_game
                    // lasts 120 s and each sound lasts 1 s.
                    clips.Add(new AudioClipEntity { Id = id, TargetAudioClip = AudioClip.Create(id.ToString(), 44100 * (id == AudioClipId.music_game ? 120 : 1), 1, 44100, false) });
                }
                // Every id but music_game goes to the sound list; music_game alone is the music
                // list and the game music.
                Make<AudioManager>("AudioManager", null,
                    "soundAudioClipEntities", clips.Where(c => c.Id != AudioClipId.music_game).ToList(),
                    "musicAudioClipEntities", clips.Where(c => c.Id == AudioClipId.music_game).ToList(),
                    "gameMusicIds", new List<AudioClipId> { AudioClipId.music_game });
                Make<BackgroundRenderTexture>("BackgroundRenderTexture", null, "backMaterial", new Material());
                var waterlily = Make<tk2dSpriteAnimation>("WaterlilyAnimation", null);
                // The animation object is moved under the libraries manager that also receives it
                // as a field.
                waterlily.transform.parent = Make<AnimationsLibsManager>("AnimationsLibsManager", null, "waterlilySpriteAnimation", waterlily).transform;
            }

            // Children of this inactive root stay inactive in the hierarchy even after Make
            // activates them, so the tutorial prefabs and the checkmark and circle templates never
            // run their own Awake or Update.
            var prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            Make<tk2dCamera>("MainCamera", null, "TargetResolution", new Vector2(1024, 768));
            var backCamera = Make<Camera>("BackgroundCamera", null);
            // Kept inactive and handed to BackTextureManager.
            backCamera.gameObject.SetActive(false);

            Make<GameLogicManager>("GameLogicManager", null);
            Make<TaskManager>("TaskManager", null);
            Make<ObjectsManager>("ObjectsManager", null);
            Make<BoostsManager>("BoostsManager", null);
            Make<EnemyManager>("EnemyManager", null);
            // The checkmark and circle templates are plain empty GameObjects under the inactive
            // prefabs root.
            Make<ActionsQueueManager>("ActionsQueueManager", null, "prefab_checkmark", Child("Checkmark", prefabs.transform), "prefab_circle", Child("Circle", prefabs.transform));
            Make<HexGrid>("HexGrid", null);
            Make<EnvironmentManager>("EnvironmentManager", null);
            Make<BackTextureManager>("BackTextureManager", null, "backTextureCamera", backCamera, "backTK2dCamera", tk2dCamera.Instance);

            // The blocker is created first so it can be passed in as a field; it starts hidden and
            // is then moved under the GUI.
            var blocker = Child("UIBlocker", null);
            blocker.SetActive(false);
            var gui = Make<GameGUIManager>("GUI", null, "uiBlocker", blocker);
            blocker.transform.parent = gui.transform;
            // Buttons send their method name as a message to the GUI object, so the names must
            // match the GameGUIManager handlers.
            Button("Play", gui.transform, gui, "OnPlayButton_Clicked");
            // One button for each boost type except None, named after the type so
            // OnBoostButton_Clicked can parse it back.
            foreach (BoostsManager.BoostType type in Enum.GetValues(typeof(BoostsManager.BoostType)))
            {
                if (type != BoostsManager.BoostType.None)
                {
                    Button(type.ToString(), gui.transform, gui, "OnBoostButton_Clicked");
                }
            }
            Make<TimerPanel>("TimerPanel", gui.transform);
            var title = Make<tk2dTextMesh>("Title", null);
            var body = Make<tk2dTextMesh>("Body", null);
            var panel = Make<GameAchievementPanel>("AchievementPanel", gui.transform, "title", title, "body", body);
            // Both texts are created at the root and then moved under the panel that refers to
            // them.
            body.transform.parent = title.transform.parent = panel.transform;
            Make<AchievementManager>("AchievementManager", null, "panel", panel);
            // One inactive tutorial prefab for each entry in Tutorials, tagged with its level.
            Make<TutorialsManager>("TutorialsManager", null, "implementationsPrefabsDescriptions", Tutorials.Select(t => Tutorial(t.Key, t.Value, prefabs.transform)).ToArray());
        }

        // A step per '|'; in a step, "Handler x y [field]" is a button over the map sending Handler to the tutorial, "- x y field" a plain child.
        static readonly Dictionary<int, string> Tutorials = new Dictionary<int, string>
        {
            { 2, "OnResource1Button_Clicked 150 0|OnResource2Button_Clicked 150 100|OnBuildingArea_Clicked -200 0|HandleButtonOKAndHide 0 250|HandleRes2Clicked -140 0,HandleRes2Clicked -150 100|OnRepairFarm_Clicked 0 -150" },
            { 3, "OnActionRes1Button_Clicked 150 0,OnActionRes2Button_Clicked 150 100|OnActionPavilionButton_Clicked -150 0|- 0 0 arrowTimer" },
            { 4, "OnActionQueueButton_Clicked 150 0|OnActionQueueButton_Clicked 150 100|OnActionDequeuButton_Clicked 150 100|" },
            { 6, "OnTutorialButton_ClickedFromBeehive 0 250|OnTutorialButton_ClickedFromSawmill -150 0|OnTutorialButton_ClickedFromHumoristHouse 0 250|OnTutorialButton_ClickedFromHumoristHouse2 0 250|OnTutorialButton_ClickedSleepyhead 150 -150|" },
            { 7, "|OnTutorialButton_Clicked 150 0|" },
            { 8, "OnActionMarketButton_Clicked 150 0|" },
            { 9, "OnActionQueueButton_Clicked 150 0,OnActionQueueButton_Clicked 150 100,OnActionQueueButton_Clicked -150 0|OnActionDequeuButton_Clicked -150 0|" },
            { 10, "OnHallBtn_clicked 150 0|" },
            { 12, "OnActionOKButton_Clicked 0 250|OnTip_clicked 150 -150 tip,- 150 -50 arrow|OnActionOKButton_Clicked 0 250|" }
        };

        /// <summary>
        /// The component type comes from the level, as in level 2 giving TutorialImplementation02.
        /// Each '|' starts a step object named by the current child count (Step0, Step1, ...), and
        /// empty steps are kept: level 7's string gives an empty Step0, a Step1 with one button,
        /// and an empty Step2. Empty entries between commas are dropped.
        /// </summary>
        static TutorialsManager.ImplementationPrefabDescription Tutorial(int level, string steps, Transform prefabs)
        {
            var tutorial = Make(Type.GetType("TimeManagerEngine.TutorialImplementation" + level.ToString("D2")), "Tutorial" + level, prefabs);
            foreach (var step in steps.Split('|'))
            {
                var stepObject = Child("Step" + tutorial.transform.childCount, tutorial.transform);
                foreach (var child in step.Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    var words = child.Split(' ');
                    // "-" makes a plain child named by the fourth word; any other first word makes
                    // a button named after the handler, which sends that handler's name to the
                    // tutorial object.
                    var go = words[0] == "-" ? Child(words[3], stepObject.transform) : Button(words[0], stepObject.transform, tutorial, words[0]).gameObject;
                    go.transform.localPosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                    // The fourth word names a non-public instance field on the tutorial, which
                    // receives the Transform or the GameObject depending on the field's type. For
                    // example, "OnTip_clicked 150 -150 tip" puts a button at (150, -150) into the
                    // field tip.
                    if (words.Length > 3)
                    {
                        var field = tutorial.GetType().GetField(words[3], BindingFlags.Instance | BindingFlags.NonPublic);
                        field.SetValue(tutorial, field.FieldType == typeof(Transform) ? go.transform : go);
                    }
                }
            }
            return new TutorialsManager.ImplementationPrefabDescription { targetLevel = level, targetPrefab = tutorial.gameObject };
        }

        static T Make<T>(string name, Transform parent, params object[] fields) where T : Component
        {
            return (T)Make(typeof(T), name, parent, fields);
        }

        /// <summary>
        /// fields alternates names and values: even positions are field names, which may be public
        /// or non-public; the next position is the value. For example, "backMaterial", new
        /// Material() sets backMaterial before activation.
        /// </summary>
        static Component Make(Type type, string name, Transform parent, params object[] fields)
        {
            var go = Child(name, parent);
            go.SetActive(false);
            var component = go.AddComponent(type);
            for (int i = 0; i < fields.Length; i += 2)
            {
                type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
            }
            go.SetActive(true);
            return component;
        }

        /// <summary>
        /// The new object is active; a null parent leaves it at the scene root.
        /// </summary>
        static GameObject Child(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.transform.parent = parent;
            return go;
        }

        static tk2dUIItem Button(string name, Transform parent, Component target, string method)
        {
            // Wires the click to call the named method on the target's GameObject and adds the
            // click sound.
            var button = Make<tk2dUIItem>(name, parent, "sendMessageTarget", target.gameObject, "SendMessageOnClickMethodName", method);
            button.gameObject.AddComponent<ButtonSound>();
            return button;
        }
    }
}
