/*
 * Forwards the market button click to ObjButton_Clicked, then calls Next.
 */
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation08 : TutorialImplementation
  {
    public TutorialImplementation08()
    {
    }

    #region event handlers

    public void OnActionMarketButton_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      Next();
    }
    #endregion
  }
}
