/*
 * Awake sets the movement speed boost's cooldown to 0.1 seconds. Update then calls Next the first
 * frame the movement speed coefficient differs from 1.
 */
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation07 : TutorialImplementation
  {
    private bool firstStep = true;

    public TutorialImplementation07()
    {
    }

    #region MONO

    protected override void Awake()
    {
      base.Awake();
      BoostsManager.I.boosts[BoostsManager.BoostType.MovementSpeed].RemainingCooldownTime = 0.1f;
    }


    #endregion

    #region event handlers

    private void OnTutorialButton_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      Next();
    }
    #endregion

    private void Update()
    {
      // Clearing firstStep makes this fire only once.
      if (firstStep && BoostsManager.I.MovementSpeedCoeff != 1)
      {
        HideCurrent();
        Next();
        firstStep = false;
      }
    }
  }
}
