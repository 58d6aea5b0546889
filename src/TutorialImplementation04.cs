/*
 * Freezes game time once a worker appears after the queue button is pressed. Normal speed returns
 * when the dequeue button is pressed or the tutorial is switched off. The flag is cleared only
 * when Waiter finishes, so queue clicks after that skip it.
 */
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation04 : TutorialImplementation
  {
    private bool m_IsNeedToRunWaiter = true;

    public TutorialImplementation04()
    {
    }

    #region event handlers

    public void OnActionQueueButton_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      Next();

      if (m_IsNeedToRunWaiter)
      {
        StartCoroutine(Waiter());
      }
    }

    public void OnActionDequeuButton_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      Next();
      AppTimer.I.gameTimeScale = 1;
      Player.I.event_tutorial_enabled_changed -= TutorialEnabledChangedHandler;
    }

    #endregion

    IEnumerator Waiter()
    {
      while (GameObject.FindObjectOfType<Worker>() == null)
      {
        yield return null;
      }

      // Short delay after the worker is found, before time scale is set to 0.
      yield return new WaitForSeconds(0.1f);

      m_IsNeedToRunWaiter = false;
      AppTimer.I.gameTimeScale = 0;
      Player.I.event_tutorial_enabled_changed += TutorialEnabledChangedHandler;
    }

    private void TutorialEnabledChangedHandler()
    {
      // Either way the handler removes itself at the end, so it reacts only to the first toggle.
      if (Player.I.TutorialEnabled)
      { }
      else
      {
        //if turorial disabled we need return speed to 1
        AppTimer.Instance.gameTimeScale = 1;
      }

      Player.I.event_tutorial_enabled_changed -= TutorialEnabledChangedHandler;
    }
  }
}
