/*
 * Drives a tutorial's steps from button clicks and from a worker's return-home event. Start polls
 * each frame until a House exists and caches its first worker. The pavilion button then subscribes
 * to that worker's event, and the handler unsubscribes and calls Next. The two resource buttons
 * share one click counter, so Next fires on the second click across both.
 */
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation03 : TutorialImplementation 
  {
    /// <summary>
    /// Stops the handler from being added twice if the pavilion button is clicked again before the
    /// worker returns.
    /// </summary>
    private bool cachedWorkerEventAssociated = false;
    private House cachedHouse = null;
    private Worker cachedWorker = null;

    private int countResClick = 0;

    [SerializeField]
    private GameObject arrowTimer;

    public TutorialImplementation03()
    {
    }
    
    #region MONO

    protected override void Awake()
    {
      base.Awake();
      cachedWorkerEventAssociated = false;
      var timerPanel = GameObject.FindObjectOfType<TimerPanel>();
      // Places the arrow 300 units to the right of the timer panel, and relies on a TimerPanel
      // already being in the scene.
      arrowTimer.transform.position = timerPanel.transform.position + Vector3.right * 300;
    }

    IEnumerator Start()
    {
      cachedHouse = null;
      while (cachedHouse == null)
      {
        yield return null;
        cachedHouse = GameObject.FindObjectOfType<House>();
      }

      // Takes the first worker, so the House must have at least one worker by the time it is
      // found.
      cachedWorker = cachedHouse.workers[0] as Worker;
    }
    #endregion
    #region event handlers

    public void OnActionPavilionButton_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      HideCurrent();

      if (!cachedWorkerEventAssociated)
      {
        cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
        cachedWorkerEventAssociated = true;
      }
    }

    public void OnActionRes1Button_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);

      countResClick++;
      // The counter is shared: Res1 then Res2 reaches 2 and calls Next, and further clicks give 3,
      // 4 and never call Next again.
      if (countResClick == 2)
      {
      Next();
      }
    }

    public void OnActionRes2Button_Clicked(tk2dUIItem btn)
    {

      ObjButton_Clicked(btn);

      countResClick++;
      if (countResClick == 2)
      {
        Next();
      }
    }

    #endregion

    private void HandleWorkerReturnedHome()
    {
      cachedWorkerEventAssociated = false;
      cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;

      Next();
    }
  }
}
