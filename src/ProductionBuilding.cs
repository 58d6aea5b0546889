/*
 * Makes one resource at a time. While product is null, Update adds game time until the total
 * reaches the Act_Obj_SpeedUpProduction action time. It then resets the total, creates the
 * resource 60 units right of the building, keeps it in product and raises productCreated_event. No
 * time accrues while product is set.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class ProductionBuilding : BaseMapObject
    {
        public BaseObject product;
        public Action productCreated_event;

        float productionTime;

        void Update()
        {
            if (product != null)
            {
                return;
            }

            productionTime += AppTimer.I.gameDTime;
            if (productionTime >= GameConsts.GetActionTime(ActionType.Act_Obj_SpeedUpProduction))
            {
                productionTime = 0;
                // Mill gives food, sawmill wood and quarry stone; any other type falls through to
                // gem.
                var type = GameConsts.IsMill(ObjectType) ? ObjectType.Res_Food
                    : GameConsts.IsSawmill(ObjectType) ? ObjectType.Res_Wood
                    : GameConsts.IsQuarry(ObjectType) ? ObjectType.Res_Stone
                    : ObjectType.Res_Gem;
                product = GameLogicManager.I.CreateObject(type, transform.position + Vector3.right * 60, type.ToString());
                if (productCreated_event != null)
                {
                    productCreated_event();
                }
            }
        }
    }
}
