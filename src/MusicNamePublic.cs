/*
 * Holds the game's sound names as string constants, each value being the constant's name in lower
 * case; the class has no state or logic.
 */
using UnityEngine;

public class MusicNamePublic
{
    //一般公共音效
    public const string MUSIC_LOADING = "music_loading";
    /// <summary>
    /// These music_ names share the prefix that AudioManager uses to route a clip to its single
    /// music source instead of a per-sound source.
    /// </summary>
    public const string MUSIC_CITY = "music_city";
    public const string MUSIC_WORLDMAP = "music_worldmap";
    /// <summary>
    /// UI feedback sounds. They have no music_ prefix, so that routing treats them as ordinary
    /// sounds.
    /// </summary>
    public const string UI_CLOSE = "ui_close";
    public const string UI_OPEN = "ui_open";
    public const string CITY_BUILD_BEGIN = "city_build_begin";
    public const string CITY_BUILD_COMPLETE = "city_build_complete";
    public const string UI_LEVELUP = "ui_levelup";
    public const string UI_TRAIN_BEGIN = "ui_train_begin";
    public const string UI_TRAIN_COMPLETE = "ui_train_complete";
    public const string UI_CHANGESCENE = "ui_changescene";
    public const string UI_WARN = "ui_warn";
    /// <summary>
    /// Item sounds for getting, clicking and using an item.
    /// </summary>
    public const string ITEM_GET = "item_get";
    public const string ITEM_CLICK = "item_click";
    public const string ITEM_USE = "item_use";

    //世界地图相关 
    public const string WORLD_ATTACK = "world_attack";
    /// <summary>
    /// World map march sounds, one per march kind shown: gather, plain, return and scout.
    /// </summary>
    public const string WORLD_MARCH_GATHER = "world_march_gather";
    public const string WORLD_MARCH = "world_march";
    public const string WORLD_MARCH_RETURN = "world_march_return";
    public const string WORLD_MARCH_SCOUT = "world_march_scout"; 
    public const string WORLD_SPACE = "world_space";
    public const string WORLD_WATER = "world_water";
    public const string WORLD_MONSTER = "world_monster";
    public const string WORLD_CITY = "world_city";
    public const string WORLD_CAMP = "world_camp";
    public const string WORLD_WONDER = "world_wonder";
    /// <summary>
    /// Sounds named after city buildings.
    /// </summary>
    public const string CITY_CASTLE = "city_castle";
    public const string CITY_WALLS = "city_walls";
    public const string CITY_WAREHOUSE = "city_warehouse";
    public const string CITY_PRISON = "city_prison";
    public const string CITY_LIONHOUSE = "city_lionhouse";
    public const string CITY_EMBASSY = "city_embassy";
    public const string CITY_BLACKSMITH = "city_blacksmith";
    public const string CITY_FORTRESS = "city_fortress";
    public const string CITY_STABLE = "city_stable";
    public const string CITY_BARRACK = "city_barrack";
    public const string CITY_BOWMAN = "city_bowman";
    public const string CITY_CHARIOT = "city_chariot";
    public const string CITY_HALL = "city_hall";
    public const string CITY_RESEARCH = "city_research";
    public const string CITY_WATCHTOWER = "city_watchtower";
    public const string CITY_MARKET = "city_market";
    public const string CITY_HOSPITAL = "city_hospital";
    public const string CITY_TROOPS = "city_troops";
    public const string CITY_FARM = "city_farm";
    public const string CITY_WOOD = "city_wood";
    public const string CITY_STONE = "city_stone";
    public const string CITY_IRON = "city_iron";
    public const string CITY_DRILL = "city_drill";
    public const string CITY_MATERIALFACTORY = "city_materialfactory";
    public const string CITY_ACTIVITYCENTER = "city_activitycenter";
    public const string CITY_MONTHGIFT = "city_monthgift";
    public const string CITY_WISH = "city_wish";
    public const string CITY_TAVERN = "city_tavern";
    /// <summary>
    /// CITY_FAM has a value different from CITY_FARM's, so a lookup by one never matches the other.
    /// </summary>
    public const string CITY_FAM = "city_fam";

    /// <summary>
    /// Harvest sounds. Several share a suffix with a city building above, e.g. harvest_farm with
    /// city_farm and harvest_walls with city_walls.
    /// </summary>
    public const string HARVEST_FARM = "harvest_farm";
    public const string HARVEST_WOOD = "harvest_wood";
    public const string HARVEST_STONE = "harvest_stone";
    public const string HARVEST_IRON = "harvest_iron";
    public const string HARVEST_HEAL = "harvest_heal";
    public const string HARVEST_EQUIPMENT = "harvest_equipment";
    public const string HARVEST_INFANTRY = "harvest_infantry";
    public const string HARVEST_BOWMAN = "harvest_bowman";
    public const string HARVEST_CAVALRYMAN = "harvest_cavalryman";
    public const string HARVEST_CHARIOT = "harvest_chariot";
    public const string HARVEST_WALLS = "harvest_walls";
}
