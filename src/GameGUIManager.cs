/*
 * GUI root: it shows or hides the input blocker and handles the messages that the Play and boost
 * buttons send to this object by method name.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class GameGUIManager : wqLocalSingletonBehaviour<GameGUIManager>
    {
        [SerializeField]
        GameObject uiBlocker;

        public void UIBlockerSetActive(bool value)
        {
            uiBlocker.SetActive(value);
        }

        void OnPlayButton_Clicked()
        {
            // Sets the game time scale to 1, so game time runs at normal speed.
            AppTimer.I.gameTimeScale = 1;
        }

        void OnBoostButton_Clicked(tk2dUIItem btn)
        {
            // The button's GameObject name must be a BoostType member name, as GameScene names the
            // boost buttons; Enum.Parse throws for any other name.
            BoostsManager.I.UseBoost((BoostsManager.BoostType)Enum.Parse(typeof(BoostsManager.BoostType), btn.gameObject.name));
        }
    }
}
