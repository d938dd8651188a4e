/*
 * Declares the enumerations of SoltaTo.PB.Proto as protobuf-net contracts, so each can be written
 * to and read from protocol-buffer data as a plain integer. Every type has a ProtoContract name
 * equal to its C# name. Every member repeats its own name and number in a ProtoEnum attribute, so
 * the number on the wire and the C# constant are kept equal by hand and must be changed together.
 * The types hold no state and call nothing. Most start at 1 and leave 0 unnamed; only four have a
 * member with value 0.
 */
namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Equipment slots numbered 1 to 8 with no gaps; default(EquipmentPlace) is 0, which matches no
    /// member, so a field of this type that was never set holds an unnamed value.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"EquipmentPlace")]
    public enum EquipmentPlace
    {
        
        /// <summary>
        /// Renumbering a member changes the integer written to protobuf data, so data written
        /// earlier would then read back as a different member; numbers should only be added, never
        /// reused.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name = @"HAT", Value = 1)]
        HAT = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"CLOTH", Value = 2)]
        CLOTH = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"SHOE", Value = 3)]
        SHOE = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"NECKLACE", Value = 4)]
        NECKLACE = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RING", Value = 5)]
        RING = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"WEAPON", Value = 6)]
        WEAPON = 6,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DRESS", Value = 7)]
        DRESS = 7,
        [ProtoBuf.ProtoEnumAttribute(Name = @"TREASURE", Value = 8)]
        TREASURE = 8,
    }

    /// <summary>
    /// Holds a single member with value 3; 0, 1 and 2 have no name here, so casting any other
    /// integer gives a value that Enum.IsDefined reports as undefined.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"EventType")]
    public enum EventType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"EVENT_CHARGE", Value = 3)]
        EVENT_CHARGE = 3,
    }

    /// <summary>
    /// Six consecutive values 1 to 6; the number inside a member name is not its value, e.g.
    /// FAME_LEVEL_60 is 3 and FAME_VIP_8 is 6, so the suffix cannot be read back from the stored
    /// number.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"FameHallType")]
    public enum FameHallType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"FAME_EQUIPMENT_ORANGE", Value = 1)]
        FAME_EQUIPMENT_ORANGE = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FAME_STRENGTHEN_12", Value = 2)]
        FAME_STRENGTHEN_12 = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FAME_LEVEL_60", Value = 3)]
        FAME_LEVEL_60 = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FAME_GENERAL_10", Value = 4)]
        FAME_GENERAL_10 = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FAME_SKILL_10", Value = 5)]
        FAME_SKILL_10 = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FAME_VIP_8", Value = 6)]
        FAME_VIP_8 = 6,
    }

    /// <summary>
    /// Three results 1 to 3 with no Flags attribute, though LEFT_WIN | RIGHT_WIN happens to equal
    /// 3, the value of BOTH_WIN.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"FightResult")]
    public enum FightResult
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"LEFT_WIN", Value = 1)]
        LEFT_WIN = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RIGHT_WIN", Value = 2)]
        RIGHT_WIN = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BOTH_WIN", Value = 3)]
        BOTH_WIN = 3,
    }

    /// <summary>
    /// Two values, 1 and 2; 0 is unnamed.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"FightType")]
    public enum FightType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"FIGHT_IN_TASK", Value = 1)]
        FIGHT_IN_TASK = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FIGHT_IN_FB", Value = 2)]
        FIGHT_IN_FB = 2,
    }

    /// <summary>
    /// Starts at 0, so default(FighterActionType) is BEGIN_ROUND and a field of this type that was
    /// never set already reads as that member; values run 0 to 6 with no gaps.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"FighterActionType")]
    public enum FighterActionType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"BEGIN_ROUND", Value = 0)]
        BEGIN_ROUND = 0,
        [ProtoBuf.ProtoEnumAttribute(Name = @"HEAL", Value = 1)]
        HEAL = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ATTACK2", Value = 2)]
        ATTACK2 = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ATTACK_AGAIN", Value = 3)]
        ATTACK_AGAIN = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"STRIKE_BACK", Value = 4)]
        STRIKE_BACK = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"CONFUSED_ATTACK", Value = 5)]
        CONFUSED_ATTACK = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"NO_ACTION", Value = 6)]
        NO_ACTION = 6,
    }

    /// <summary>
    /// Values 1 to 9 with no gaps, DEAD being 1 and NORMAL 2. The numbers do not line up with the
    /// similarly named SkillBuffType debuffs: (FighterState)SkillBuffType.DEBUFF_SWIM is
    /// (FighterState)1, which is DEAD, not SWIMMY, so a conversion between the two must go by name,
    /// not by cast.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"FighterState")]
    public enum FighterState
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEAD", Value = 1)]
        DEAD = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"NORMAL", Value = 2)]
        NORMAL = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"SWIMMY", Value = 3)]
        SWIMMY = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"CONFUSED", Value = 4)]
        CONFUSED = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"STONEN", Value = 5)]
        STONEN = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FROZEN", Value = 6)]
        FROZEN = 6,
        [ProtoBuf.ProtoEnumAttribute(Name = @"SLEEP", Value = 7)]
        SLEEP = 7,
        [ProtoBuf.ProtoEnumAttribute(Name = @"CONFINED", Value = 8)]
        CONFINED = 8,
        [ProtoBuf.ProtoEnumAttribute(Name = @"POISON", Value = 9)]
        POISON = 9,
    }

    /// <summary>
    /// Three values 1 to 3; 0 is unnamed.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"FighterType")]
    public enum FighterType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"HUMAN_FIGHTER", Value = 1)]
        HUMAN_FIGHTER = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"MONSTER_FIGHTER", Value = 2)]
        MONSTER_FIGHTER = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"GENERAL_FIGHTER", Value = 3)]
        GENERAL_FIGHTER = 3,
    }

    /// <summary>
    /// Each value equals the level written in its name (30, 40, 50), and GANG_ANY is 0, so
    /// default(GangCondition) is GANG_ANY. Integers between the steps, such as 35, cast to an
    /// unnamed value.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"GangCondition")]
    public enum GangCondition
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"GANG_ANY", Value = 0)]
        GANG_ANY = 0,
        [ProtoBuf.ProtoEnumAttribute(Name = @"GANG_LEVEL_30", Value = 30)]
        GANG_LEVEL_30 = 30,
        [ProtoBuf.ProtoEnumAttribute(Name = @"GANG_LEVEL_40", Value = 40)]
        GANG_LEVEL_40 = 40,
        [ProtoBuf.ProtoEnumAttribute(Name = @"GANG_LEVEL_50", Value = 50)]
        GANG_LEVEL_50 = 50,
    }

    /// <summary>
    /// Values 1 to 7 are consecutive, then EQUIPMENT_ITEM jumps to 100 and 8 to 99 are unnamed; a
    /// range test such as value &lt;= 7 leaves EQUIPMENT_ITEM out.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"ItemType")]
    public enum ItemType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ITEM", Value = 1)]
        BUFF_ITEM = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"PILL_ITEM", Value = 2)]
        PILL_ITEM = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"GIFT_ITEM", Value = 3)]
        GIFT_ITEM = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"SKILL_BOOK_ITEM", Value = 4)]
        SKILL_BOOK_ITEM = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"GENERAL_CARD_ITEM", Value = 5)]
        GENERAL_CARD_ITEM = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"PILL_GERERAL_ITEM", Value = 6)]
        PILL_GERERAL_ITEM = 6,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DIAMOND_ITEM", Value = 7)]
        DIAMOND_ITEM = 7,
        [ProtoBuf.ProtoEnumAttribute(Name = @"EQUIPMENT_ITEM", Value = 100)]
        EQUIPMENT_ITEM = 100,
    }

    /// <summary>
    /// Two values, 1 and 2.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"LoopTaskType")]
    public enum LoopTaskType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"LOOP_TASK_KILL", Value = 1)]
        LOOP_TASK_KILL = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"LOOP_TASK_ITEM", Value = 2)]
        LOOP_TASK_ITEM = 2,
    }

    /// <summary>
    /// Only 1 and 100 are named; every value in between is unnamed.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"MonsterType")]
    public enum MonsterType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"MONSTER_NORMAL", Value = 1)]
        MONSTER_NORMAL = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"MONSTER_GANG_QUEEN", Value = 100)]
        MONSTER_GANG_QUEEN = 100,
    }

    /// <summary>
    /// Single member with value 1.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"NoticeTag")]
    public enum NoticeTag
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"NOTICE_TAG_OPEN_BOX", Value = 1)]
        NOTICE_TAG_OPEN_BOX = 1,
    }

    /// <summary>
    /// Three values 1 to 3.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"NoticeType")]
    public enum NoticeType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"NORMAL_NOTICE", Value = 1)]
        NORMAL_NOTICE = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BROADCAST_NOTICE", Value = 2)]
        BROADCAST_NOTICE = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"SCROLL_NOTICE", Value = 3)]
        SCROLL_NOTICE = 3,
    }

    /// <summary>
    /// Two values, 1 and 2.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"QueenBuffType")]
    public enum QueenBuffType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"QUEEN_BUFF_DEFENCE", Value = 1)]
        QUEEN_BUFF_DEFENCE = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"QUEEN_BUFF_LIVE", Value = 2)]
        QUEEN_BUFF_LIVE = 2,
    }

    /// <summary>
    /// Two values, 1 and 2.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"QueenEventType")]
    public enum QueenEventType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"EVENT_CONQUE", Value = 1)]
        EVENT_CONQUE = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"EVENT_BE_CONQUED", Value = 2)]
        EVENT_BE_CONQUED = 2,
    }

    /// <summary>
    /// Seven consecutive values 1 to 7.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"RankType")]
    public enum RankType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"RANK_LEVEL", Value = 1)]
        RANK_LEVEL = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RANK_CAPACITY", Value = 2)]
        RANK_CAPACITY = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RANK_RICH", Value = 3)]
        RANK_RICH = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RANK_STRENGTHEN", Value = 4)]
        RANK_STRENGTHEN = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RANK_VIP", Value = 5)]
        RANK_VIP = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RANK_SCORE", Value = 6)]
        RANK_SCORE = 6,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RANK_GENERAL", Value = 7)]
        RANK_GENERAL = 7,
    }

    /// <summary>
    /// Values 0, 1 and 5 equal the number in each name, and 0 makes REFRESH_GENERAL_0 the default;
    /// 2 to 4 are unnamed.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"RefreshGeneralType")]
    public enum RefreshGeneralType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"REFRESH_GENERAL_0", Value = 0)]
        REFRESH_GENERAL_0 = 0,
        [ProtoBuf.ProtoEnumAttribute(Name = @"REFRESH_GENERAL_1", Value = 1)]
        REFRESH_GENERAL_1 = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"REFRESH_GENERAL_5", Value = 5)]
        REFRESH_GENERAL_5 = 5,
    }

    /// <summary>
    /// Uses the same numbers as RefreshGeneralType, so a cast between them keeps the suffix:
    /// (RefreshSkillType)RefreshGeneralType.REFRESH_GENERAL_5 is REFRESH_SKILL_5.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"RefreshSkillType")]
    public enum RefreshSkillType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"REFRESH_SKILL_0", Value = 0)]
        REFRESH_SKILL_0 = 0,
        [ProtoBuf.ProtoEnumAttribute(Name = @"REFRESH_SKILL_1", Value = 1)]
        REFRESH_SKILL_1 = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"REFRESH_SKILL_5", Value = 5)]
        REFRESH_SKILL_5 = 5,
    }

    /// <summary>
    /// Two values, 1 and 2.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"RoleBuffExpiredType")]
    public enum RoleBuffExpiredType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_EXPIRED_BY_TIME", Value = 1)]
        BUFF_EXPIRED_BY_TIME = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_EXPIRED_BY_COUNT", Value = 2)]
        BUFF_EXPIRED_BY_COUNT = 2,
    }

    /// <summary>
    /// Members fall into three numeric bands by prefix: DEBUFF_ members 1 to 12, BUFF_ members 30
    /// to 42 and ACTION_ members 101 to 105. Values 13 to 29 and 43 to 100 are unnamed, so a test
    /// such as value &lt; 30 picks out the DEBUFF_ band, and value &gt; 100 picks out the ACTION_
    /// band.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"SkillBuffType")]
    public enum SkillBuffType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_SWIM", Value = 1)]
        DEBUFF_SWIM = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_CONFUSED", Value = 2)]
        DEBUFF_CONFUSED = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_STONE", Value = 3)]
        DEBUFF_STONE = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_SLEEP", Value = 4)]
        DEBUFF_SLEEP = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_FROZEN", Value = 5)]
        DEBUFF_FROZEN = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_CONFINED", Value = 6)]
        DEBUFF_CONFINED = 6,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_ADD_DAMAGE", Value = 7)]
        DEBUFF_ADD_DAMAGE = 7,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_REDUCE_FIGHT_PARAM", Value = 8)]
        DEBUFF_REDUCE_FIGHT_PARAM = 8,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_POISON", Value = 9)]
        DEBUFF_POISON = 9,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_REDUCE_SPEED", Value = 10)]
        DEBUFF_REDUCE_SPEED = 10,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_REDUCE_AP", Value = 11)]
        DEBUFF_REDUCE_AP = 11,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DEBUFF_REDUCE_DP", Value = 12)]
        DEBUFF_REDUCE_DP = 12,
        /// <summary>
        /// First member of the BUFF_ band, which starts at 30 rather than continuing from 12.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_SHIELD_HP", Value = 30)]
        BUFF_SHIELD_HP = 30,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ADD_AP", Value = 31)]
        BUFF_ADD_AP = 31,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ADD_DP", Value = 32)]
        BUFF_ADD_DP = 32,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ADD_HP", Value = 33)]
        BUFF_ADD_HP = 33,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ADD_SPEED", Value = 34)]
        BUFF_ADD_SPEED = 34,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_SHIELD_ABSORB", Value = 35)]
        BUFF_SHIELD_ABSORB = 35,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_SHIELD_REFLECT", Value = 36)]
        BUFF_SHIELD_REFLECT = 36,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ADD_DAMAGE", Value = 37)]
        BUFF_ADD_DAMAGE = 37,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_SHIELD_REDUCE_DAMAGE", Value = 38)]
        BUFF_SHIELD_REDUCE_DAMAGE = 38,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_SHIELD_RELIVE", Value = 39)]
        BUFF_SHIELD_RELIVE = 39,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_SHIELD_STRIKE_BACK", Value = 40)]
        BUFF_SHIELD_STRIKE_BACK = 40,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ADD_CRIT", Value = 41)]
        BUFF_ADD_CRIT = 41,
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUFF_ADD_DODGE", Value = 42)]
        BUFF_ADD_DODGE = 42,
        /// <summary>
        /// First member of the ACTION_ band, which starts at 101.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name = @"ACTION_ABSORB_BLOOD", Value = 101)]
        ACTION_ABSORB_BLOOD = 101,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ACTION_CRIT", Value = 102)]
        ACTION_CRIT = 102,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ACTION_SECOND_KILL", Value = 103)]
        ACTION_SECOND_KILL = 103,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ACTION_ATTACK_AGAIN", Value = 104)]
        ACTION_ATTACK_AGAIN = 104,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ACTION_IGNORE_DP", Value = 105)]
        ACTION_IGNORE_DP = 105,
    }

    /// <summary>
    /// Three values 1 to 3.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"SkillType")]
    public enum SkillType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"ATTACK_SKILL", Value = 1)]
        ATTACK_SKILL = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"RESCUE_SKILL", Value = 2)]
        RESCUE_SKILL = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"PASSIVE_SKILL", Value = 3)]
        PASSIVE_SKILL = 3,
    }

    /// <summary>
    /// Four values 1 to 4.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"StrengthenType")]
    public enum StrengthenType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"STRENGTHEN", Value = 1)]
        STRENGTHEN = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"INLAY", Value = 2)]
        INLAY = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"UPGRADE", Value = 3)]
        UPGRADE = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"TRANSFER", Value = 4)]
        TRANSFER = 4,
    }

    /// <summary>
    /// Three values 1 to 3.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"SuitType")]
    public enum SuitType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"COLOR_ATTACK_SUIT", Value = 1)]
        COLOR_ATTACK_SUIT = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"COLOR_DEFENCE_SUIT", Value = 2)]
        COLOR_DEFENCE_SUIT = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"STRENGTHEN_SUIT", Value = 3)]
        STRENGTHEN_SUIT = 3,
    }

    /// <summary>
    /// Numbers rise in the listed order, 1 to 3, so a comparison such as state &gt;=
    /// ACHIEVEABLE_TASK is true for ACHIEVEABLE_TASK and FINISHED_TASK only.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"TaskState")]
    public enum TaskState
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"ACCEPTABLE_TASK", Value = 1)]
        ACCEPTABLE_TASK = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ACHIEVEABLE_TASK", Value = 2)]
        ACHIEVEABLE_TASK = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FINISHED_TASK", Value = 3)]
        FINISHED_TASK = 3,
    }

    /// <summary>
    /// Two values, 1 and 2.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"TaskType")]
    public enum TaskType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"DRAMA_TASK", Value = 1)]
        DRAMA_TASK = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"DIALOG_TASK", Value = 2)]
        DIALOG_TASK = 2,
    }

    /// <summary>
    /// Six consecutive values 1 to 6.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"UnionAttrType")]
    public enum UnionAttrType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"BUGLE", Value = 1)]
        BUGLE = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"ANNOUNCEMENT", Value = 2)]
        ANNOUNCEMENT = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"FLAG", Value = 3)]
        FLAG = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"NAME", Value = 4)]
        NAME = 4,
        [ProtoBuf.ProtoEnumAttribute(Name = @"SHORTNAME", Value = 5)]
        SHORTNAME = 5,
        [ProtoBuf.ProtoEnumAttribute(Name = @"LANG", Value = 6)]
        LANG = 6,
    }

    /// <summary>
    /// Unlike the other enums, its members are in PascalCase, and the ProtoEnum names keep that
    /// exact case; values run 1 to 4.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"UnionHelpType")]
    public enum UnionHelpType
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"Upgrade", Value = 1)]
        Upgrade = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"Dismantle", Value = 2)]
        Dismantle = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"Heal", Value = 3)]
        Heal = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"Research", Value = 4)]
        Research = 4,
    }

    /// <summary>
    /// Two values, 1 and 2; 0 is unnamed, so a field that was never set is neither IDLE nor INUSE.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"UseStatus")]
    public enum UseStatus
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"IDLE", Value = 1)]
        IDLE = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"INUSE", Value = 2)]
        INUSE = 2,
    }

    /// <summary>
    /// WIN_ members are 1 and 2 and LOST_ members are 3 and 4, so value &lt;= 2 separates wins from
    /// losses.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"WarFightResult")]
    public enum WarFightResult
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"WIN_MANY", Value = 1)]
        WIN_MANY = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"WIN_LESS", Value = 2)]
        WIN_LESS = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"LOST_MANY", Value = 3)]
        LOST_MANY = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"LOST_LESS", Value = 4)]
        LOST_LESS = 4,
    }

    /// <summary>
    /// Four values 1 to 4.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name = @"WarMatchState")]
    public enum WarMatchState
    {
        
        [ProtoBuf.ProtoEnumAttribute(Name = @"ONGOING", Value = 1)]
        ONGOING = 1,
        [ProtoBuf.ProtoEnumAttribute(Name = @"WIN_WAIT", Value = 2)]
        WIN_WAIT = 2,
        [ProtoBuf.ProtoEnumAttribute(Name = @"SKIP_WAIT", Value = 3)]
        SKIP_WAIT = 3,
        [ProtoBuf.ProtoEnumAttribute(Name = @"LOST", Value = 4)]
        LOST = 4,
    }
}
