/*
 * Enumerates the kinds of action; the tests use Act_None to mean that no action is set.
 */
namespace TimeManagerEngine
{
    public enum ActionType
    {
        Act_None,
        Act_Obj_Build,
        Act_Obj_Upgrade,
        Act_Obj_Work,
        Act_Obj_Demolish,
        Act_Res_Take,
        Act_Obst_Remove,
        Act_Obj_SpeedUpProduction
    }
}
