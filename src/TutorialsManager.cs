/*
 * Spawns the tutorial for the current level and launches it once game time runs at normal speed.
 * On the first level start with tutorials enabled, it looks up the entry whose targetLevel equals
 * the player's current level. It then instantiates that prefab under this object and waits for a
 * time-scale change to 1 before calling Launch. Turning tutorials off deactivates the instance and
 * the UI blocker, and turning them on reloads the loaded scene.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
	public class TutorialsManager : wqLocalSingletonBehaviour<TutorialsManager>
	{
		[Serializable]
		public class ImplementationPrefabDescription
		{
			public int targetLevel;
			public GameObject targetPrefab;
			public GameObject targePrefabWithTopBanner;
		}

		TutorialImplementation implementation = null;

		private bool needToLaunchTutorial;

		public bool NeedToLaunchTutorial
		{
			get { return needToLaunchTutorial; }
			set { needToLaunchTutorial = value; }
		}

		void Awake()
		{
			base.Awake();
			NeedToLaunchTutorial = false;
			
			GameLogicManager.I.event_levelStarted += LevelStarted_handler;
		}

		private void OnEnable()
		{
			Player.I.event_tutorial_enabled_changed += TutorialEnabledChanged_handler;
		}

		void LevelStarted_handler(int targetLevel)
		{
			GameLogicManager.I.event_levelStarted -= LevelStarted_handler; //call only once at the begining of level
			
			//do not run tutorial if it's disabled
			if (Player.I.TutorialEnabled == false)
				return;

			// Matches the player's CurrentLevel rather than the event argument, and the first
			// matching entry wins if several share a level.
			var desc = implementationsPrefabsDescriptions.FirstOrDefault(x => x.targetLevel.Equals(Player.I.CurrentLevel));
			if (desc != null)
			{
				implementation = ((GameObject) Instantiate(desc.targetPrefab)).GetComponent<TutorialImplementation>();
				implementation.transform.parent = this.transform;
				implementation.transform.localPosition = new Vector3(0f, 0f, -10);

				gameTimeEventAssociated = true;
				// Launch happens only on a change event reporting 1, not on the scale already in
				// effect.
				AppTimer.I.event_GameTimeScaleChanged += GameTimeScaled_handler;
			}
		}

		private void TutorialEnabledChanged_handler()
		{ 
			if (Player.I.TutorialEnabled)
			{
				//после возвращения нужно перезагрузить уровень снова
				//этот блок на туториал не влиеяет. если туториал закончился, то его триггер выключен, и сериптов внем нет, соответсвенно тут все как билдинг заказник
				Application.LoadLevel(Application.loadedLevelName); 
			}
			else
			{
				if (implementation != null)
				{
					implementation.gameObject.SetActive(false);
				}
				GameGUIManager.I.UIBlockerSetActive(false);
			}

		}

		void OnDisable()
		{
			Player.I.event_tutorial_enabled_changed -= TutorialEnabledChanged_handler;

			if (gameTimeEventAssociated)
			{
				gameTimeEventAssociated = false;
				AppTimer.I.event_GameTimeScaleChanged -= GameTimeScaled_handler;
			}
		}

		bool gameTimeEventAssociated = false;
		void GameTimeScaled_handler(float val)
		{
			// Exact comparison with 1.0f, so a scale of 0.999 does not launch.
			if (val.Equals(1))
			{
				AppTimer.I.event_GameTimeScaleChanged -= GameTimeScaled_handler;
				LaunchImplementation();
			}
		}

		private void LaunchImplementation()
		{
			// do not run tutorial if it's disabled
			if (Player.I.TutorialEnabled == false)
				return;

			// implementation is set whenever this runs, because the handler that leads here is
			// only subscribed after a prefab is instantiated.
			implementation.Launch();
		}

		public bool HasImplementationForLevel(int level)
		{
			// Same lookup as at level start, for any given level number.
			var desc = implementationsPrefabsDescriptions.FirstOrDefault(x => x.targetLevel.Equals(level));
			return desc != null;
		}
		
		[SerializeField]
		private ImplementationPrefabDescription[] implementationsPrefabsDescriptions;
	}
}
