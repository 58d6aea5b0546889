/*
 * Advances the tutorial once the third action-queue click has been counted, and on every click of
 * the dequeue button.
 */
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation09 : TutorialImplementation
  {
    private int resourcesPicked = 0;

    public TutorialImplementation09()
    {
    }

    #region event handlers

    public void OnActionQueueButton_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      resourcesPicked++;

      if (resourcesPicked == 3)
      {
        Next();
      }
    }

    public void OnActionDequeuButton_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      Next();
    }


    #endregion

  }
}
