/*
 * Static lookup tables and type tests for the game's action, object, task and achievement enums,
 * with no shared state between calls. GetActionTime maps an action to a fixed float duration. The
 * Is* predicates sort ObjectType values into families, either by an enum range or by explicit
 * equality, and the composite tests (obstacle, production building) are built from the
 * single-family ones. GetUpgradeType uses those family tests and then works out the next tier from
 * the two-digit suffix of the enum name. The remaining methods turn enum values into localization
 * keys and fall back to empty strings for values they do not list.
 */
using System;

namespace TimeManagerEngine
{
	public static class GameConsts
	{
		/// <summary>
		/// Build, Upgrade and Demolish all share 5.0; SpeedUpProduction is the longest at 20.0. Any
		/// action not listed, including ones added to ActionType later, falls to the default of
		/// 0.0, so a new action needs its own case here to get a nonzero duration.
		/// </summary>
		public static float GetActionTime( ActionType act )
		{
			switch ( act )
			{
				case ActionType.Act_Obj_Build:
					return 5.0f;
				case ActionType.Act_Obj_Upgrade:
					return 5.0f;
				case ActionType.Act_Obj_Work:
					return 3.0f;
				case ActionType.Act_Obj_Demolish:
					return 5.0f;
				case ActionType.Act_Res_Take:
					return 0.1f;
				case ActionType.Act_Obst_Remove:
					return 3.0f;
				case ActionType.Act_Obj_SpeedUpProduction:
					return 20.0f;
				default:
					return 0.0f;
			}
		}

		// Types checking.
		///---------------------------------------------------------
		public static bool IsBuildingPlace( ObjectType objType ) { return objType == ObjectType.Obj_BuildingPlace; }

		/// <summary>
		/// The range test depends on the enum's declaration order: it holds only while
		/// Obj_House01..Obj_House03 are declared consecutively with nothing else between them. A
		/// member inserted inside that span would also count as a house. IsMill, IsSawmill,
		/// IsQuarry and IsMine below share this dependency, while the fireman, wizard and humorist
		/// tests compare each value explicitly and do not.
		/// </summary>
		public static bool IsHouse( ObjectType objType ) { return ( ( objType >= ObjectType.Obj_House01 ) && ( objType <= ObjectType.Obj_House03 ) ); }

		public static bool IsFiremanHouse( ObjectType objType )
		{
			return objType == ObjectType.Obj_FiremanHouse01
			       || objType == ObjectType.Obj_FiremanHouse02
			       || objType == ObjectType.Obj_FiremanHouse03;
		}

		public static bool IsWizardHouse( ObjectType objType )
		{
			return objType == ObjectType.Obj_WizardHouse01
			       || objType == ObjectType.Obj_WizardHouse02
			       || objType == ObjectType.Obj_WizardHouse03;
		}

		public static bool IsHumoristHouse( ObjectType objType )
		{
			return objType == ObjectType.Obj_HumoristHouse01
			       || objType == ObjectType.Obj_HumoristHouse02
			       || objType == ObjectType.Obj_HumoristHouse03;
		}

		public static bool IsMill( ObjectType objType ) { return ( ( objType >= ObjectType.Obj_Mill01 ) && ( objType <= ObjectType.Obj_Mill03 ) ); }

		public static bool IsSawmill( ObjectType objType ) { return ( ( objType >= ObjectType.Obj_Sawmill01 ) && ( objType <= ObjectType.Obj_Sawmill03 ) ); }

		public static bool IsQuarry( ObjectType objType ) { return ( ( objType >= ObjectType.Obj_Quarry01 ) && ( objType <= ObjectType.Obj_Quarry03 ) ); }

		public static bool IsMine( ObjectType objType ) { return ( ( objType >= ObjectType.Obj_Mine01 ) && ( objType <= ObjectType.Obj_Mine03 ) ); }

		/// <summary>
		/// Farms have four tiers, unlike the three-tier building families, and are listed
		/// explicitly rather than by range.
		/// </summary>
		public static bool IsFarm( ObjectType objType )
		{
			return objType == ObjectType.Obj_Farm01
			       || objType == ObjectType.Obj_Farm02
			       || objType == ObjectType.Obj_Farm03
			       || objType == ObjectType.Obj_Farm04;
		}

		/// <summary>
		/// Covers nine obstacle families by delegating to the IsObst_* tests. Obst_Bees has its own
		/// test but is not in this list, so IsObstacle returns false for it.
		/// </summary>
		public static bool IsObstacle( ObjectType objType )
		{
			return IsObst_Bridge( objType )
			       || IsObst_Pit( objType )
			       || IsObst_Stone( objType )
			       || IsObst_Swamp( objType )
			       || IsObst_Wood( objType )
			       || IsObst_Sleepyhead( objType )
			       || IsObst_Troll( objType )
			       || IsObst_Waterlily( objType )
			       || IsObst_Fern( objType );
		}

		/// <summary>
		/// Classifies by enum name rather than by value, so any member whose name starts with
		/// "Res_" counts as a resource with no change here. A value with no named member formats as
		/// its number and returns false. Each call allocates a string.
		/// </summary>
		public static bool IsResource( ObjectType objType ) { return objType.ToString().StartsWith( "Res_" ); }

		public static bool IsFood( ObjectType objType ) { return objType == ObjectType.Res_Food; }

		public static bool IsWood( ObjectType objType ) { return objType == ObjectType.Res_Wood; }

		public static bool IsStone( ObjectType objType ) { return objType == ObjectType.Res_Stone; }

		public static bool IsGem( ObjectType objType ) { return objType == ObjectType.Res_Gem; }

		/// <summary>
		/// Bridges come in four variants, one more than stone, wood, swamp and pit.
		/// </summary>
		public static bool IsObst_Bridge( ObjectType objType )
		{
			return objType == ObjectType.Obst_Bridge01
			       || objType == ObjectType.Obst_Bridge02
			       || objType == ObjectType.Obst_Bridge03
			       || objType == ObjectType.Obst_Bridge04;
		}

		/// <summary>
		/// Only the single Obst_Fern01 member is tested; other fern variants, if added, would need
		/// adding here.
		/// </summary>
		public static bool IsObst_Fern( ObjectType objType ) { return objType == ObjectType.Obst_Fern01; }

		public static bool IsObst_Waterlily( ObjectType objType ) { return objType == ObjectType.Obst_Waterlily; }

		public static bool IsObst_Stone( ObjectType objType )
		{
			return objType == ObjectType.Obst_Stone01
			       || objType == ObjectType.Obst_Stone02
			       || objType == ObjectType.Obst_Stone03;
		}

		public static bool IsObst_Wood( ObjectType objType )
		{
			return objType == ObjectType.Obst_Wood01
			       || objType == ObjectType.Obst_Wood02
			       || objType == ObjectType.Obst_Wood03;
		}

		public static bool IsObst_Swamp( ObjectType objType )
		{
			return objType == ObjectType.Obst_Swamp01
			       || objType == ObjectType.Obst_Swamp02
			       || objType == ObjectType.Obst_Swamp03;
		}

		public static bool IsObst_Pit( ObjectType objType )
		{
			return objType == ObjectType.Obst_Pit01
			       || objType == ObjectType.Obst_Pit02
			       || objType == ObjectType.Obst_Pit03;
		}

		public static bool IsDeadTree( ObjectType objType ) { return objType == ObjectType.Obj_DeadTree; }

		public static bool IsGardenTree( ObjectType objType ) { return objType == ObjectType.Obj_GardenTree; }

		public static bool IsStoneheadge( ObjectType objType ) { return objType == ObjectType.Obj_Stoneheadge; }

		public static bool IsMagicTree( ObjectType objType ) { return objType == ObjectType.Obj_MagicTree; }

		public static bool IsObst_Bees( ObjectType objType ) { return objType == ObjectType.Obst_Bees; }

		public static bool IsBeeHives( ObjectType objType ) { return objType == ObjectType.Obj_Behives; }

		public static bool IsFishNet( ObjectType objType ) { return objType == ObjectType.Obj_FishNet; }

		public static bool IsTower( ObjectType objType ) { return objType == ObjectType.Obj_Tower; }

		public static bool IsCastle( ObjectType objType ) { return objType == ObjectType.Obj_Castle; }

		public static bool IsStatue( ObjectType objType ) { return objType == ObjectType.Obj_Statue; }

		public static bool IsWharf( ObjectType objType ) { return objType == ObjectType.Obj_Wharf; }

		/// <summary>
		/// Tests the same member as IsObst_Waterlily, so the two always agree.
		/// </summary>
		public static bool IsWaterlily( ObjectType objType ) { return objType == ObjectType.Obst_Waterlily; }

		public static bool IsPortal( ObjectType objType ) { return objType == ObjectType.Obj_Portal; }

		public static bool IsCableway( ObjectType objType ) { return objType == ObjectType.Obj_Cableway; }

		public static bool IsAltar( ObjectType objType ) { return objType == ObjectType.Obj_Altar; }

		public static bool IsWaterColumn( ObjectType objType ) { return objType == ObjectType.Obj_WaterColumn; }

		/// <summary>
		/// Combines only the four range-based families; farms and houses are not production
		/// buildings here.
		/// </summary>
		public static bool IsProductionBuilding( ObjectType objType )
		{
			return IsMill( objType ) || IsMine( objType ) || IsQuarry( objType ) || IsSawmill( objType );
		}

		public static bool IsHall( ObjectType objType ) { return objType == ObjectType.Obj_Hall; }

		/// <summary>
		/// Gremlin and chest are matched against kObject_-prefixed members, a naming style unlike
		/// the Obj_/Obst_ members used elsewhere.
		/// </summary>
		public static bool IsGremlin( ObjectType objType ) { return objType == ObjectType.kObject_Enemy_Gremlin; }

		public static bool IsChest( ObjectType objType ) { return objType == ObjectType.kObject_Enemy_Chest; }

		/// <summary>
		/// Both member spellings are matched as they stand in the enum; the predicate name uses a
		/// different spelling.
		/// </summary>
		public static bool IsObst_Sleepyhead( ObjectType objType )
		{
			return objType == ObjectType.Obst_Slepyhead || objType == ObjectType.Obst_Slepyhead2;
		}

		public static bool IsObst_Troll( ObjectType objType )
		{
			return objType == ObjectType.Obst_Troll || objType == ObjectType.Obst_Troll2;
		}

		public static bool IsLantern( ObjectType objType ) { return objType == ObjectType.kObject_Obj_Lantern01; }

		//Method searches current upgrade level parameter and changes it into the higher level
		public static ObjectType GetUpgradeType( ObjectType type )
		{
			// Any farm tier maps back to Obj_Farm01, so Obj_Farm04 yields Obj_Farm01 rather than a
			// higher tier.
			if ( IsFarm( type ) )
			{
				return ObjectType.Obj_Farm01;
			}

			// Only houses (worker, fireman, wizard, humorist) and production buildings continue
			// past this point; every other type, including obstacles and resources, returns
			// Obj_None.
			if ( !IsHouse( type ) && !IsFiremanHouse( type ) && !IsWizardHouse( type )
			     && !IsProductionBuilding( type ) && !IsHumoristHouse( type ) )
			{
				return ObjectType.Obj_None;
			}

			if ( IsLantern( type ) )
			{
				return ObjectType.kObject_Obj_Lantern01;
			}

			// The last two characters of the member name are taken as the tier number and the rest
			// as the family stem. For example, Obj_Mill02 splits into "Obj_Mill" and "02".
			string typeStr = type.ToString();
			string oldVersion = typeStr.Substring( typeStr.Length - 2, 2 );
			string stringType = typeStr.Substring( 0, typeStr.Length - 2 );
			int objUpgradeType = 0;

			// A suffix that is not numeric gives Obj_None instead of throwing.
			if ( !int.TryParse( oldVersion, out objUpgradeType ) )
			{
				return ObjectType.Obj_None;
			}

			ObjectType newUpgrade = ObjectType.Obj_None;
			// Continuing the example, tier 2 becomes 3.
			objUpgradeType++;

			// The "D2" format pads to two digits, so the rebuilt name matches the "01" style:
			// "Obj_Mill" + "03" gives "Obj_Mill03". A tier above 99 would produce three digits and
			// a name that cannot match.
			string upgradeNew = stringType + objUpgradeType.ToString( "D2" );
			// IsDefined with a string argument matches member names case-sensitively, so Parse
			// only runs on a name known to exist. At the top tier (e.g. Obj_Mill03 producing
			// "Obj_Mill04") there is no such member, newUpgrade stays Obj_None, and that is what
			// the caller sees.
			if ( Enum.IsDefined( typeof( ObjectType ), upgradeNew ) )
			{
				newUpgrade = ( ObjectType )Enum.Parse( typeof( ObjectType ), upgradeNew );
			}

			return newUpgrade;
		}

		/// <summary>
		/// Returns its argument unchanged.
		/// </summary>
		public static int UpdateObjType( int oldObjType ) { return oldObjType; }

		// Infos of objects.
		///---------------------------------------------------------
		public static string ObjectTypeToInfoName( ObjectType objType )
		{
			// Maps each object type to a string key; types with no case, such as Obj_None,
			// Obst_Fern01, the gremlin and the chest, fall through to the empty string at the end.
			switch ( objType )
			{
				case ObjectType.Obj_BuildingPlace:
					// The building place explicitly returns the same empty string as an unlisted
					// type, so a caller cannot tell the two apart from the result.
					return string.Empty; // Unneeded.
				case ObjectType.Obj_Hall:
					return "game_hnt_market";
				case ObjectType.Obj_House01:
					return "game_hnt_build01_upgrade01";
				case ObjectType.Obj_House02:
					return "game_hnt_build01_upgrade02";
				case ObjectType.Obj_House03:
					return "game_hnt_build01_upgrade03";
				case ObjectType.Obj_WizardHouse01:
					return "game_hnt_build02_upgrade01";
				case ObjectType.Obj_WizardHouse02:
					return "game_hnt_build02_upgrade02";
				case ObjectType.Obj_WizardHouse03:
					return "game_hnt_build02_upgrade03";
				case ObjectType.Obj_FiremanHouse01:
					return "game_hnt_build03_upgrade01";
				case ObjectType.Obj_FiremanHouse02:
					return "game_hnt_build03_upgrade02";
				case ObjectType.Obj_FiremanHouse03:
					return "game_hnt_build03_upgrade03";
				case ObjectType.Obj_HumoristHouse01:
					return "game_gnt_build09_upgrade01";
				case ObjectType.Obj_HumoristHouse02:
					return "game_gnt_build09_upgrade02";
				case ObjectType.Obj_HumoristHouse03:
					return "game_gnt_build09_upgrade03";
				case ObjectType.Obj_Mill01:
					return "game_hnt_build04_upgrade01";
				case ObjectType.Obj_Mill02:
					return "game_hnt_build04_upgrade02";
				case ObjectType.Obj_Mill03:
					return "game_hnt_build04_upgrade03";
				case ObjectType.Obj_Sawmill01:
					return "game_hnt_build05_upgrade01";
				case ObjectType.Obj_Sawmill02:
					return "game_hnt_build05_upgrade02";
				case ObjectType.Obj_Sawmill03:
					return "game_hnt_build05_upgrade03";
				case ObjectType.Obj_Quarry01:
					return "game_hnt_build06_upgrade01";
				case ObjectType.Obj_Quarry02:
					return "game_hnt_build06_upgrade02";
				case ObjectType.Obj_Quarry03:
					return "game_hnt_build06_upgrade03";
				case ObjectType.Obj_Mine01:
					return "game_hnt_build07_upgrade01";
				case ObjectType.Obj_Mine02:
					return "game_hnt_build07_upgrade02";
				case ObjectType.Obj_Mine03:
					return "game_hnt_build07_upgrade03";
				// The first farm tier uses a key pattern unlike the three later tiers, so the farm
				// keys cannot be derived from the tier number.
				case ObjectType.Obj_Farm01:
					return "game_hnt_build_area08";
				case ObjectType.Obj_Farm02:
					return "game_hnt_build08_version01";
				case ObjectType.Obj_Farm03:
					return "game_hnt_build08_version02";
				case ObjectType.Obj_Farm04:
					return "game_hnt_build08_version03";
				case ObjectType.Obj_DeadTree:
					return "game_hnt_goal_object01";
				case ObjectType.Obj_GardenTree:
					return "game_hnt_goal_object02";
				case ObjectType.Obj_Stoneheadge:
					return "game_hnt_goal_object03";
				case ObjectType.Obj_WaterColumn:
					return "game_hnt_goal_object04";
				case ObjectType.Obj_MagicTree:
					return "game_hnt_goal_object05";
				case ObjectType.Obj_Behives:
					return "game_hnt_goal_object06";
				case ObjectType.Obj_FishNet:
					return "game_hnt_goal_object07";
				case ObjectType.Obj_Tower:
					return "game_hnt_goal_object08";
				case ObjectType.Obj_Wharf:
					return "game_hnt_goal_object11";
				case ObjectType.Obj_Portal:
					return "game_hnt_portal";
				case ObjectType.Obj_Altar:
					return "game_hnt_altar";
				case ObjectType.Obst_Waterlily:
					return "game_hnt_obstacle07";
				case ObjectType.Obst_Bees:
					return "game_hnt_obstacle05";
				case ObjectType.Obst_Stone01:
					return "game_hnt_resourceobstacle01_upgrade01";
				case ObjectType.Obst_Stone02:
					return "game_hnt_resourceobstacle01_upgrade02";
				case ObjectType.Obst_Stone03:
					return "game_hnt_resourceobstacle01_upgrade03";
				case ObjectType.Obst_Wood01:
					return "game_hnt_resourceobstacle02_upgrade01";
				case ObjectType.Obst_Wood02:
					return "game_hnt_resourceobstacle02_upgrade02";
				case ObjectType.Obst_Wood03:
					return "game_hnt_resourceobstacle02_upgrade03";
				case ObjectType.Obst_Swamp01:
					return "game_hnt_obstacle01_upgrade01";
				case ObjectType.Obst_Swamp02:
					return "game_hnt_obstacle01_upgrade02";
				case ObjectType.Obst_Swamp03:
					return "game_hnt_obstacle01_upgrade03";
				case ObjectType.Obst_Pit01:
					return "game_hnt_obstacle02_upgrade01";
				case ObjectType.Obst_Pit02:
					return "game_hnt_obstacle02_upgrade02";
				case ObjectType.Obst_Pit03:
					return "game_hnt_obstacle02_upgrade03";
				// Bridge keys have no upgrade suffix and are distinct from the swamp and pit keys,
				// which share the obstacle01/obstacle02 stems but add "_upgradeNN".
				case ObjectType.Obst_Bridge01:
					return "game_hnt_obstacle01";
				case ObjectType.Obst_Bridge02:
					return "game_hnt_obstacle02";
				case ObjectType.Obst_Bridge03:
					return "game_hnt_obstacle03";
				case ObjectType.Obst_Bridge04:
					return "game_hnt_obstacle04";
				case ObjectType.Res_Food:
					return "game_hnt_resources01";
				case ObjectType.Res_Wood:
					return "game_hnt_resources02";
				case ObjectType.Res_Stone:
					return "game_hnt_resources03";
				case ObjectType.Res_Gem:
					return "game_hnt_resources04";
				case ObjectType.Obj_Statue:
					return "game_hnt_goal_object12";
				case ObjectType.Obj_Cableway:
					return "game_hnt_monorail";
				case ObjectType.Obst_Troll:
					return "game_hnt_obstacle08";
				case ObjectType.Obst_Troll2:
					return "game_hnt_obstacle11";
				case ObjectType.Obst_Slepyhead:
					return "game_hnt_obstacle09";
				case ObjectType.Obj_Castle:
					return "game_hnt_goal_object10";
				case ObjectType.kObject_Obj_Lantern01:
					return "game_hnt_goal_object13";
				case ObjectType.Obst_Slepyhead2:
					return "game_hnt_obstacle12";
			}

			// Reached for every type without a case; callers get an empty string rather than null.
			return string.Empty;
		}

		//Return level sitring ID in Localization file//
		public static string TaskToString( int task ) { return TaskToString( ( TaskType )task ); }

		public static string TaskToString( TaskType task )
		{
			// Each case returns the localization key of the task's text. The mapping is not in key
			// order (remove_troll returns goal59 after build_cableway's goal61), so it cannot be
			// replaced by arithmetic on the enum value.
			switch ( task )
			{
				case TaskType.gather_food:
					return "goal_txt_goal01";
				case TaskType.gather_wood:
					return "goal_txt_goal02";
				case TaskType.gather_stone:
					return "goal_txt_goal03";
				case TaskType.gather_gem:
					return "goal_txt_goal04";
				case TaskType.build_worker_house01:
					return "goal_txt_goal05";
				case TaskType.build_worker_house02:
					return "goal_txt_goal06";
				case TaskType.build_worker_house03:
					return "goal_txt_goal07";
				case TaskType.build_wizard_house01:
					return "goal_txt_goal08";
				case TaskType.build_wizard_house02:
					return "goal_txt_goal09";
				case TaskType.build_wizard_house03:
					return "goal_txt_goal10";
				case TaskType.build_fireman_house01:
					return "goal_txt_goal11";
				case TaskType.build_fireman_house02:
					return "goal_txt_goal12";
				case TaskType.build_fireman_house03:
					return "goal_txt_goal13";
				case TaskType.build_mill01:
					return "goal_txt_goal14";
				case TaskType.build_mill02:
					return "goal_txt_goal15";
				case TaskType.build_mill03:
					return "goal_txt_goal16";
				case TaskType.build_sawmill01:
					return "goal_txt_goal17";
				case TaskType.build_sawmill02:
					return "goal_txt_goal18";
				case TaskType.build_sawmill03:
					return "goal_txt_goal19";
				case TaskType.build_quarry01:
					return "goal_txt_goal20";
				case TaskType.build_quarry02:
					return "goal_txt_goal21";
				case TaskType.build_quarry03:
					return "goal_txt_goal22";
				case TaskType.build_mine01:
					return "goal_txt_goal23";
				case TaskType.build_mine02:
					return "goal_txt_goal24";
				case TaskType.build_mine03:
					return "goal_txt_goal25";
				case TaskType.remove_stone:
					return "goal_txt_goal26";
				case TaskType.remove_wood:
					return "goal_txt_goal27";
				case TaskType.remove_swamp:
					return "goal_txt_goal28";
				case TaskType.remove_pit:
					return "goal_txt_goal29";
				case TaskType.build_bridge:
					return "goal_txt_goal30";
				case TaskType.move_big_stone:
					return "goal_txt_goal31";
				case TaskType.take_seed:
					return "goal_txt_goal32";
				case TaskType.restore_beehive:
					return "goal_txt_goal33";
				case TaskType.enable_portal:
					return "goal_txt_goal34";
				case TaskType.restore_wharf:
					return "goal_txt_goal35";
				case TaskType.feed_fire:
					return "goal_txt_goal36";
				case TaskType.plant_tree:
					return "goal_txt_goal37";
				case TaskType.plant_tree01:
					return "goal_txt_goal38";
				case TaskType.plant_tree02:
					return "goal_txt_goal39";
				case TaskType.plant_tree03:
					return "goal_txt_goal40";
				case TaskType.plant_tree04:
					return "goal_txt_goal41";
				case TaskType.plant_tree05:
					return "goal_txt_goal42";
				case TaskType.plant_tree06:
					return "goal_txt_goal43";
				case TaskType.plant_tree07:
					return "goal_txt_goal44";
				case TaskType.restore_tree:
					return "goal_txt_goal45";
				case TaskType.plant_waterlily:
					return "goal_txt_goal46";
				case TaskType.build_megalith:
					return "goal_txt_goal47";
				case TaskType.restore_farm:
					return "goal_txt_goal48";
				case TaskType.burn_signal_fire:
					return "goal_txt_goal49";
				case TaskType.restore_net:
					return "goal_txt_goal51";
				case TaskType.restore_lotus:
					return "goal_txt_goal52";
				case TaskType.restore_altar:
					return "goal_txt_goal53";
				case TaskType.plant_big_tree:
					return "goal_txt_goal54";
				case TaskType.restore_well:
					return "goal_txt_goal55";
				case TaskType.set_table:
					return "goal_txt_goal56";
				// turn_on_scene and restore_castle both return goal57, so those two tasks show the
				// same text.
				case TaskType.turn_on_scene:
					return "goal_txt_goal57";
				case TaskType.build_statue:
					return "goal_txt_goal60";
				case TaskType.build_cableway:
					return "goal_txt_goal61";
				case TaskType.remove_troll:
					return "goal_txt_goal59";
				case TaskType.restore_castle:
					return "goal_txt_goal57";
				case TaskType.build_humorist_house01:
					return "goal_txt_goal62";
				case TaskType.build_humorist_house02:
					return "goal_txt_goal63";
				case TaskType.build_humorist_house03:
					return "goal_txt_goal64";
				case TaskType.build_lantern:
					return "goal_txt_goal65";
				case TaskType.build_watercolumn:
					return "goal_txt_goal66";
			}

			// Tasks without a case, including any added to TaskType later, return an empty string.
			return string.Empty;
		}

		public static void GetTrophieStrings( int type, out string title, out string body )
		{
			// Same unchecked cast as TaskToString: any int is accepted, and an unknown value
			// leaves both outputs empty.
			GetTrophieStrings( ( AchievementType )type, out title, out body );
		}

		public static void GetTrophieStrings( AchievementType type, out string title, out string body )
		{
			// Both out parameters are set to empty before the switch so they are assigned on every
			// path, as C# requires; an achievement without a case returns two empty strings.
			title = string.Empty;
			body = string.Empty;

			// Each case sets a title key and a description key that share the same stem
			// ("..._name" and "..._description"). Keys are grouped by prefix (goal, mission,
			// bonus, stars) rather than following the enum order, so a new achievement needs an
			// explicit case.
			switch ( type )
			{
				case AchievementType.Sinker:
					title = "achievements_txt_goal01_name";
					body = "achievements_txt_goal01_description";
					break;
				case AchievementType.Gardener:
					title = "achievements_txt_goal02_name";
					body = "achievements_txt_goal02_description";
					break;
				case AchievementType.Builder:
					title = "achievements_txt_goal03_name";
					body = "achievements_txt_goal03_description";
					break;
				case AchievementType.EachResource50:
					title = "achievements_txt_goal06_name";
					body = "achievements_txt_goal06_description";
					break;
				case AchievementType.FirstLantern:
					title = "achievements_txt_mission01_name";
					body = "achievements_txt_mission01_description";
					break;
				case AchievementType.SecondLantern:
					title = "achievements_txt_mission02_name";
					body = "achievements_txt_mission02_description";
					break;
				case AchievementType.ThirdLantern:
					title = "achievements_txt_mission03_name";
					body = "achievements_txt_mission03_description";
					break;
				case AchievementType.FourthLantern:
					title = "achievements_txt_mission04_name";
					body = "achievements_txt_mission04_description";
					break;
				case AchievementType.FifthLantern:
					title = "achievements_txt_mission05_name";
					body = "achievements_txt_mission05_description";
					break;
				case AchievementType.SixthLantern:
					title = "achievements_txt_mission06_name";
					body = "achievements_txt_mission06_description";
					break;
				case AchievementType.SeventhLantern:
					title = "achievements_txt_mission07_name";
					body = "achievements_txt_mission07_description";
					break;
				case AchievementType.MusicLover:
					title = "achievements_txt_goal05_name";
					body = "achievements_txt_goal05_description";
					break;
				case AchievementType.Pupil:
					title = "achievements_txt_bonus01_name";
					body = "achievements_txt_bonus01_description";
					break;
				case AchievementType.TimeMasters:
					title = "achievements_txt_bonus02_name";
					body = "achievements_txt_bonus02_description";
					break;
				case AchievementType.Diplomat:
					title = "achievements_txt_goal04_name";
					body = "achievements_txt_goal04_description";
					break;
				case AchievementType.AnyResource100:
					title = "achievements_txt_goal07_name";
					body = "achievements_txt_goal07_description";
					break;
				case AchievementType.Boatman:
					title = "achievements_txt_bonus03_name";
					body = "achievements_txt_bonus03_description";
					break;
				case AchievementType.Expert01:
					title = "achievements_txt_stars01_name";
					body = "achievements_txt_stars01_description";
					break;
				case AchievementType.Expert02:
					title = "achievements_txt_stars02_name";
					body = "achievements_txt_stars02_description";
					break;
				case AchievementType.Expert03:
					title = "achievements_txt_stars03_name";
					body = "achievements_txt_stars03_description";
					break;
				case AchievementType.AllTrophies:
					title = "achievements_txt_alltrophies_name";
					body = "achievements_txt_alltrophies_description";
					break;
			}
		}
	}
}
