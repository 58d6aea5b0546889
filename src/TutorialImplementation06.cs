/*
 * Calls Next at fixed points as objects are created and food changes. These points are: a beehive
 * is created, both the humorist house and the sawmill exist, or the wizard house exists while food
 * is above 5. The sleepyhead condition is checked from both handlers because either the wizard
 * house or the food can arrive last. The isShow flags make each of those two steps fire once. When
 * the sleepyhead step fires, its collider is disabled until the sleepyhead button turns it back
 * on.
 */
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation06 : TutorialImplementation
  {
    private bool firstStep = true;

    private bool isHumoristHouseRestored;
    private bool isSawmillRestored;
    private bool isWizardHouseRestored;

    private bool isShowHumoristTutorial;
    private bool isShowSleepyheadTutorial;

    private SphereCollider sleepyheadCollider;

    public TutorialImplementation06()
    {
    }

    #region MONO

    protected override void Awake()
    {
      base.Awake();

      GameLogicManager.I.event_afterObjectCreated += HandleRestoreObject;
      Player.I.event_resourcesAmountChanged += OnResourcesAmountChangedHandler;
    }

    #endregion

    #region event handlers

    public void OnTutorialButton_ClickedFromBeehive(tk2dUIItem btn)
    {
      HideCurrent();
      GameGUIManager.I.UIBlockerSetActive(false);
    }

    public void OnTutorialButton_ClickedFromHumoristHouse(tk2dUIItem btn)
    {
      HideCurrent();
      GameGUIManager.I.UIBlockerSetActive(false);
    }

    public void OnTutorialButton_ClickedFromHumoristHouse2(tk2dUIItem btn)
    {
      HideCurrent();
      GameGUIManager.I.UIBlockerSetActive(false);
    }

    public void OnTutorialButton_ClickedFromSawmill(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      Next();
    }

    public void OnTutorialButton_ClickedSleepyhead(tk2dUIItem btn)
    {
      // sleepyheadCollider is assigned only in the sleepyhead step, so this button expects that
      // step to have run.
      sleepyheadCollider.enabled = true;
      Next();
    }


    #endregion
    private void HandleRestoreObject(BaseObject obj)
    {
      if (obj.ObjectType == ObjectType.Obj_Behives)
      {
        // Fires on every beehive creation, with no once-only flag.
        Next();
      }
      if (obj.ObjectType == ObjectType.Obj_HumoristHouse01)
      {

        isHumoristHouseRestored = true;
      }
      if (obj.ObjectType == ObjectType.Obj_Sawmill01)
      {
        isSawmillRestored = true;
      }
      // Checked after every created object, so order does not matter: sawmill then humorist house
      // sets both flags and triggers here on the second.
      if (isHumoristHouseRestored && isSawmillRestored && !isShowHumoristTutorial)
      {
        isShowHumoristTutorial = true;
        Next();
      }

      if (obj.ObjectType == ObjectType.Obj_WizardHouse01)
      {
        isWizardHouseRestored = true;
        // Food must be strictly above 5. At exactly 5 the step waits for
        // OnResourcesAmountChangedHandler to see a later rise.
        if (isWizardHouseRestored && Player.I.ResourcesHave[ResourceType.Res_Food] > 5 && !isShowSleepyheadTutorial)
        {
          isShowSleepyheadTutorial = true;
          sleepyheadCollider = GameObject.FindObjectOfType<Sleepyhead>().GetComponent<SphereCollider>();
          sleepyheadCollider.enabled = false;
          Next();
        }
      }
    }

    private void OnResourcesAmountChangedHandler(ResourcesAmount resources)
    {
      // Covers the wizard house coming first and food crossing 5 afterwards, e.g. going from 5 to
      // 6.
      if (isWizardHouseRestored && resources.food > 5 && !isShowSleepyheadTutorial)
      {
        isShowSleepyheadTutorial = true;
        sleepyheadCollider = GameObject.FindObjectOfType<Sleepyhead>().GetComponent<SphereCollider>();
        sleepyheadCollider.enabled = false;
        Next();
      }
    }

    void OnDestroy()
    {
      // The manager's instance is only touched when it is initialised.
      if (GameLogicManager.Inited)
      {
        GameLogicManager.I.event_afterObjectCreated -= HandleRestoreObject;
      }
    }


  }

}
