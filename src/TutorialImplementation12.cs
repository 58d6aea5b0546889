/*
 * Update waits until any boost is ready, then runs the base launch. The Launch override, called by
 * the manager, hides the arrow, tip and blocker, unpauses the timer panel and waits for a boost to
 * be used. Creating a gremlin shows the arrow over it along with the tip and calls Next, and each
 * gremlin destruction calls Next directly.
 */
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation12 : TutorialImplementation
  {
    private bool gremlinWasCreatedHandlerCalled = false;

    [SerializeField]
    private Transform arrow;

    [SerializeField]
    private Transform tip;

    private int currentStepNum = 0;

    public TutorialImplementation12()
    {
    }
    #region MONO

    private void OnEnable()
    {
      // Reset so OnDisable knows whether the creation handler still needs removing.
      gremlinWasCreatedHandlerCalled = false;
      EnemyManager.I.gremlinWasCreated_event += GremlinWasCreated_handler;
      // Next is subscribed directly, so each gremlin destruction calls Next while this is enabled.
      EnemyManager.I.gremlinWasDestroied_event += Next;
    }

    private void OnDisable()
    {
      // The creation handler removes itself after its first call, so it only needs removing here
      // if it never ran.
      if (!gremlinWasCreatedHandlerCalled && EnemyManager.Inited)
      {
        EnemyManager.I.gremlinWasCreated_event -= GremlinWasCreated_handler;
      }

      if (EnemyManager.Inited)
      {
        EnemyManager.I.gremlinWasDestroied_event -= Next;
      }
    }
    #endregion

    public override void Launch()
    {
      arrow.gameObject.SetActive(false);
      GameGUIManager.I.UIBlockerSetActive(false);
      tip.gameObject.SetActive(false);

      // resume timer
      var timerPanel = GameObject.FindObjectOfType<TimerPanel>();
      if (timerPanel)
      {
        timerPanel.PauseTimer = false;
      }

      BoostsManager.I.event_boostUsed += Handleevent_boostUsed;
    }

    #region event handlers

    private void GremlinWasCreated_handler(Gremlin gremlin)
    {
      gremlinWasCreatedHandlerCalled = true;
      GameGUIManager.I.UIBlockerSetActive(true);

      EnemyManager.I.gremlinWasCreated_event -= GremlinWasCreated_handler;


      arrow.gameObject.SetActive(true);
      tip.gameObject.SetActive(true);
      arrow.parent = gremlin.transform;
      // Parented to the gremlin so it follows it, offset 200 up and 90 along z in the gremlin's
      // local space.
      arrow.localPosition = new Vector3(0, 200, 90);

      Next();
    }

    private void OnTip_clicked(tk2dUIItem btn)
    {
      // Moves the arrow off the gremlin before it is hidden.
      arrow.parent = tip.transform;
      ObjButton_Clicked(btn);
      HideGremlinTutorial();
    }

    public void OnActionOKButton_Clicked(tk2dUIItem btn)
    {
      HideCurrent();
      GameGUIManager.I.UIBlockerSetActive(false);
    }

    #endregion

    public void HideGremlinTutorial()
    {
      Next();
      arrow.gameObject.SetActive(false);
    }

    private void Update()
    {
      // Polled until a boost is ready; once currentStepNum leaves 0, the check stops.
      if (currentStepNum == 0)
      {
        foreach (var boost in BoostsManager.I.boosts.Values)
        {
          if (boost.isReadyToUse)
          {
            currentStepNum += 1;
            base.Launch();
          }
        }
      }
    }

    private void Handleevent_boostUsed(BoostsManager.BoostType boostType)
    {
      HideCurrent();
      GameGUIManager.I.UIBlockerSetActive(false);
      // Removes itself, so only the first boost use is handled.
      BoostsManager.I.event_boostUsed -= Handleevent_boostUsed;
    }
  }
}
