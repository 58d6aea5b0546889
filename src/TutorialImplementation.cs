/*
 * Runs a tutorial whose steps are the object's children, one visible at a time. Awake hides all of
 * them, Launch shows the first, and Next hides the current one and shows the next. The UI blocker
 * is turned on each time a step appears.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class TutorialImplementation : MonoBehaviour
    {
        int currentStep = -1;

        protected virtual void Awake()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        public virtual void Launch()
        {
            currentStep = 0;
            ShowCurrent();
        }

        public void Next()
        {
            HideCurrent();
            currentStep++;
            ShowCurrent();
        }

        public void HideCurrent()
        {
            // Guards the -1 step before Launch and any step past the last child.
            if (currentStep >= 0 && currentStep < transform.childCount)
            {
                transform.GetChild(currentStep).gameObject.SetActive(false);
            }
        }

        void ShowCurrent()
        {
            if (currentStep < transform.childCount)
            {
                transform.GetChild(currentStep).gameObject.SetActive(true);
                GameGUIManager.I.UIBlockerSetActive(true);
            }
        }

        /// <summary>
        /// Hides the button, then clicks the first tk2dUIItem hit by a ray cast from it along its
        /// forward, passing the tap to the control underneath.
        /// </summary>
        protected void ObjButton_Clicked(tk2dUIItem btn)
        {
            btn.gameObject.SetActive(false);
            foreach (var hit in Physics.RaycastAll(btn.transform.position, btn.transform.forward))
            {
                var item = hit.collider.GetComponent<tk2dUIItem>();
                if (item != null)
                {
                    item.Click();
                    break;
                }
            }
        }
    }
}
