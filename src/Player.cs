/*
 * Global player singleton holding resources, progress and settings. Only the members marked
 * JsonProperty are saved: achievements, levelStars, CurrentLevel, the two volumes and the tutorial
 * flag. DoAwake fills them from player.json when the file exists, and Save writes them back.
 * Changing the music volume or the tutorial flag raises an event, and resource changes go through
 * ChangeResources, which raises event_resourcesAmountChanged once per change.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
    [JsonObject(MemberSerialization.OptIn)]
    public class Player : wqGlobalSingletonBehaviour<Player>
    {
        public event Action<ResourcesAmount> event_resourcesAmountChanged;
        public event Action event_music_volume_changed;
        public event Action event_tutorial_enabled_changed;

        /// <summary>
        /// ResourcesHave and currStarsAmount are not saved; GameLogicManager replaces ResourcesHave
        /// at each level start.
        /// </summary>
        public ResourcesAmount ResourcesHave = new ResourcesAmount();
        public int currStarsAmount;

        /// <summary>
        /// One slot per AchievementType member, sized from the count of enum values.
        /// </summary>
        [JsonProperty]
        public int[] achievements = new int[Enum.GetValues(typeof(AchievementType)).Length];

        [JsonProperty]
        public int[] levelStars = new int[37];

        [JsonProperty]
        public int CurrentLevel = 1;

        [JsonProperty]
        float musicVolume = 100;

        [JsonProperty]
        float soundVolume = 100;

        [JsonProperty]
        bool tutorialEnabled = true;

        public float MusicVolume
        {
            get { return musicVolume; }
            set
            {
                musicVolume = value;
                if (event_music_volume_changed != null)
                {
                    event_music_volume_changed();
                }
            }
        }

        public float SoundVolume
        {
            get { return soundVolume; }
            // Unlike the other settings, setting the sound volume raises no event.
            set { soundVolume = value; }
        }

        public bool TutorialEnabled
        {
            get { return tutorialEnabled; }
            set
            {
                tutorialEnabled = value;
                if (event_tutorial_enabled_changed != null)
                {
                    event_tutorial_enabled_changed();
                }
            }
        }

        string SavePath
        {
            get { return Path.Combine(Application.persistentDataPath, "player.json"); }
        }

        public override void DoAwake()
        {
            base.DoAwake();
            if (File.Exists(SavePath))
            {
                // PopulateObject changes only the members present in the file; any missing key
                // keeps its default from the field initializer.
                JsonConvert.PopulateObject(File.ReadAllText(SavePath), this);
            }
        }

        public void Save()
        {
            // Creates the save folder first; CreateDirectory does nothing if it already exists.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(SavePath, JsonConvert.SerializeObject(this));
        }

        public void AddResources(ResourcesAmount amount)
        {
            ChangeResources(amount, 1);
        }

        public void DecreaseResources(ResourcesAmount amount, BaseMapObject obj)
        {
            // The object argument is not used; the amount is simply subtracted.
            ChangeResources(amount, -1);
        }

        void ChangeResources(ResourcesAmount amount, int sign)
        {
            foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
            {
                // Each resource type moves by sign times the amount, with no floor: 5 food minus 7
                // leaves -2.
                ResourcesHave[type] += sign * amount[type];
            }
            if (event_resourcesAmountChanged != null)
            {
                event_resourcesAmountChanged(ResourcesHave);
            }
        }
    }
}
