/*
 * Drives a tutorial step sequence by reacting to clicks on resources and a building area and to
 * game events (a worker returning home, building-area work finishing, a product being created,
 * house work finishing). It calls Next to advance and HideCurrent to close panels. Start polls
 * until a House exists, then caches its first worker and a BuildingArea. Each event subscription
 * is paired with a bool flag, so handlers can detach themselves and OnDestroy unsubscribes only
 * what is still attached.
 */
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
  public class TutorialImplementation02 : TutorialImplementation 
  {
    /// <summary>
    /// Counts resource clicks; the Resource2 and Resource3 handlers ignore clicks until this is
    /// positive, so another resource must be picked first.
    /// </summary>
    private int resourcesPicked = 0;
    /// <summary>
    /// Separate counter used only by HandleRes2Clicked; its second click hides the panel and starts
    /// waiting for workers.
    /// </summary>
    private int resourcedPicked2 = 0;
    private House cachedHouse = null;
    private Worker cachedWorker = null;
    private BuildingArea cachedBuildingArea = null;
    private ProductionBuilding cachedProductionBuilding = null;
    /// <summary>
    /// These flags record which subscriptions are live, so each handler is removed once and
    /// OnDestroy skips ones already detached.
    /// </summary>
    private bool cachedWorkerEventAssociated = false;  
    private bool cachedBuildingAreaEventAssociated = false; 
    private bool productCreatedEventAssociated = false;   
    private bool houseWasUpgradedEventAssociated = false;

    /// <summary>
    /// Set when the building area is clicked; it makes the worker's second return home wait for
    /// production instead of advancing, and WaitForProduct clears it.
    /// </summary>
    private bool m_IsNeedToWaitForProduct = false;
    /// <summary>
    /// The first return home is ignored; only the second one acts.
    /// </summary>
    private int returnedToHomeCount = 0;

    public TutorialImplementation02()
    {
    }
    
    #region MONO   
    
    protected override void Awake()
    {
      base.Awake();
      cachedWorkerEventAssociated = false;

      resourcesPicked = 0;
      resourcedPicked2 = 0;
      returnedToHomeCount = 0;
    }

    IEnumerator Start()
    {
      cachedHouse = null;
      // Polls each frame because the House may not exist yet when Start runs.
      while (cachedHouse == null)
      {
        yield return null;
        cachedHouse = GameObject.FindObjectOfType<House>();
      }

      // Takes the first entry of the house's workers and casts it to Worker.
      cachedWorker = cachedHouse.workers[0] as Worker;
      cachedBuildingArea = GameObject.FindObjectOfType<BuildingArea>();
    }

    void OnDestroy()
    {
      if (cachedWorkerEventAssociated)
      {
        if (cachedWorker != null)
        {
          cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
        }
      }

      if (cachedBuildingArea != null && cachedBuildingAreaEventAssociated)
      {
        cachedBuildingArea.workFinished_event -= HandleBuildingAreaWorkFinished;
      }

      if (cachedProductionBuilding != null && productCreatedEventAssociated)
      {
        cachedProductionBuilding.productCreated_event -= ShowNextWhenFarmCollectedAndWoodProduced;
      }

      if (cachedHouse != null && houseWasUpgradedEventAssociated)
      {
        cachedHouse.workFinished_event -= HandleHouseWasUpgradedEvent;
      }
    }

    #endregion
    private void HandleButtonOKAndHide()
    {
      HideCurrent();
      GameGUIManager.I.UIBlockerSetActive(false);
    }

    private void HandleWorkerReturnedHome()
    {
      returnedToHomeCount++;
      // For example, the first trip home makes the count 1 and returns; the second makes it 2,
      // detaches the handler and continues.
      if (returnedToHomeCount == 1)
      {
        return;
      }

      cachedWorkerEventAssociated = false;
      cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
      

      //while we waiting for worker go home we gain more gold then need and another tuitorial launch its tutorial
      //but we need to wait
      if (m_IsNeedToWaitForProduct)
      {
        // If the building-area flag is already false, its handler has already started the
        // production wait, so nothing more is done here.
        if (cachedBuildingAreaEventAssociated)
        {
          WaitForEndProduction();
        }
      }
      else
      {
        Next();
      }
    }

    private void HandleButtonAndHide(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);
      HideCurrent();
    }

    #region event handlers

    void OnResourceChain_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);

      resourcesPicked++; //0 1 2
      if (!cachedWorkerEventAssociated)
      {
        cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
        cachedWorkerEventAssociated = true;
      }
    }

    //animal res is clicked first
    void OnResource1Button_Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);

      resourcesPicked++; // 1
      Next(); //workers moved to wood - show tip to pick up second wood - show next panel
      
      if (!cachedWorkerEventAssociated)
      {
        cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
        cachedWorkerEventAssociated = true;
      }
    }

    void OnResource2Button_Clicked(tk2dUIItem btn)
    {
      if (resourcesPicked <= 0) //if player has no gold - don't do anything
      {
        return;
      }

      ObjButton_Clicked(btn);

      resourcesPicked++; //2
      
      if (resourcesPicked == 2)
      {
        HideCurrent();
      }

      if (!cachedWorkerEventAssociated)
      {
        cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
        cachedWorkerEventAssociated = true;
      }
    }

    //wood is clicked second
    void OnResource3Button_Clicked(tk2dUIItem btn)
    {
      if (resourcesPicked <= 0)
      {
        return;
      }

      ObjButton_Clicked(btn);

      resourcesPicked++;
      HideCurrent();

      if (!cachedWorkerEventAssociated)
      {
        cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
        cachedWorkerEventAssociated = true;
      }
    }

    void OnBuildingArea_Clicked(tk2dUIItem btn)
    {
      // Casts a ray from the button along its forward axis and keeps the first BuildingArea hit;
      // if none is hit, the one cached in Start stays in use.
      RaycastHit[] hits = Physics.RaycastAll(btn.transform.position, btn.transform.forward);

      foreach (RaycastHit hit in hits)
      {
        BuildingArea buildingArea = hit.transform.GetComponent<BuildingArea>();
        if (buildingArea != null)
        {
          cachedBuildingArea = buildingArea;
          break;
        }
      }

      HandleButtonAndHide(btn);

      // wating for renew wood farm
      cachedBuildingArea.workFinished_event += HandleBuildingAreaWorkFinished;
      cachedBuildingAreaEventAssociated = true;

      m_IsNeedToWaitForProduct = true;
    }

    void OnRepairFarm_Clicked(tk2dUIItem item)
    {
      ObjButton_Clicked(item);
      HideCurrent();
      GameGUIManager.I.UIBlockerSetActive(false);
    }

    private void HandleBuildingAreaWorkFinished()
    {
      cachedBuildingArea.workFinished_event -= HandleBuildingAreaWorkFinished;
      cachedBuildingAreaEventAssociated = false;

      // Advances immediately, and WaitForProduct calls Next again once a product exists, so two
      // steps can advance.
      WaitForEndProduction();
      Next();
    }

    private void WaitForEndProduction()
    {
      StartCoroutine(WaitForProduct());
    }

    IEnumerator WaitForProduct()
    {
      ProductionBuilding production = GameObject.FindObjectOfType<ProductionBuilding>();

      // With no ProductionBuilding in the scene, the wait ends at once: the flag is cleared and
      // the tutorial advances.
      if (production == null)
      {
        m_IsNeedToWaitForProduct = false;
        Next();
        yield break;
      }
      
      // Polls each frame until the building reports a non-null product.
      while (production.product == null)
      { 
        yield return null;
      }

      m_IsNeedToWaitForProduct = false;
      Next();
    }

    void HandleRes2Clicked(tk2dUIItem btn)
    {
      ObjButton_Clicked(btn);

      resourcedPicked2++;
      if (resourcedPicked2 == 2)
      {
        HideCurrent();
        StartCoroutine(WaitAllWorkersArrive());
      }
    }

    IEnumerator WaitAllWorkersArrive()
    {
      // After a one-second delay, polls each frame until every worker of the house reports
      // isAtHome.
      yield return new WaitForSeconds(1f);
      while (cachedHouse.workers.FirstOrDefault(x => !x.isAtHome) != null)
      {
        yield return null;
      }

      Next();
    }

    private void ShowNextWhenFarmCollectedAndWoodProduced()
    {
      StartCoroutine(ShowNextWhenFarmCollectedAndWoodProducedCoroutine());
    }

    IEnumerator ShowNextWhenFarmCollectedAndWoodProducedCoroutine()
    {
      // Polls each frame until the player holds at least one wood.
      while (Player.I.ResourcesHave[ResourceType.Res_Wood] < 1)
      {
        yield return null;
      }
      
      cachedProductionBuilding.productCreated_event -= ShowNextWhenFarmCollectedAndWoodProduced;
      productCreatedEventAssociated = false;

      Next();

      // Subscribes to the house's work-finished event only after this step advances.
      cachedHouse.workFinished_event += HandleHouseWasUpgradedEvent;
      houseWasUpgradedEventAssociated = true;
    }

    void HandleHouseWasUpgradedEvent()
    {
      // Also detaches the worker-return handler, so later returns home no longer drive the
      // tutorial.
      cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
      cachedWorkerEventAssociated = false;

      cachedHouse.workFinished_event -= HandleHouseWasUpgradedEvent;
      houseWasUpgradedEventAssociated = false;

      Next();
    }

    #endregion

  }
}
