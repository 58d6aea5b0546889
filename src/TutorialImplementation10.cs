/*
 * Needs two hall button clicks. The first only counts and keeps the button active. The second
 * subscribes to the hall's work-finished event, whose handler unsubscribes and calls Next.
 * OnDisable drops the subscription if it is still pending.
 */
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation10 : TutorialImplementation
  {
   private Hall cachedHall = null;
   private bool workFinishedEventAssociated = false;

   private int counter = 0;
    public TutorialImplementation10()
    {
    }
    #region MONO

    // Use this for initialization
    void Start () {
      workFinishedEventAssociated = false;
    }

    void OnDisable()
    {
      if (cachedHall != null && workFinishedEventAssociated)
      {
        workFinishedEventAssociated = false;
        cachedHall.workFinished_event -= WorkFinished_handler;
      }
    }
    #endregion

    #region event handlers
    
    void OnHallBtn_clicked(tk2dUIItem btn)
    {
      // Finds the Hall by raycasting from the button along its forward axis and keeping the first
      // hit that has a Hall component. If no hit has one, cachedHall ends up null.
      RaycastHit[] hits = Physics.RaycastAll(btn.transform.position, btn.transform.forward);
      for (int i = 0; i < hits.Length; i++)
      {
        cachedHall = hits[i].collider.GetComponent<Hall>();
        if (cachedHall != null)
        {
          break;
        }
      }

      ObjButton_Clicked(btn);

      if (counter > 0)
      {
        HideCurrent();
        workFinishedEventAssociated = true;
        cachedHall.workFinished_event += WorkFinished_handler;
      }
      else
      {
        counter++;
        // Re-activates the button so it can be clicked a second time.
        btn.gameObject.SetActive(true);
      }

      GameGUIManager.I.UIBlockerSetActive(false);
     
    }

    #endregion

    private void WorkFinished_handler()
    {
      workFinishedEventAssociated = false;
      cachedHall.workFinished_event -= WorkFinished_handler;
      Next();
    }
  }
}
