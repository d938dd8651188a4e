/*
 * Registers the game's configuration tables in one static map keyed by table type and initialises
 * them one at a time. Load adds every table, stores the callbacks, takes an enumerator over the
 * map and starts InitTable. Each table's completion callback then moves the enumerator on and
 * calls InitTable again. Completion is also counted on its own, through the global
 * TableCompleteMessage event, and TableDataComplete compares that count with the number of
 * registered tables. GetTable looks a table up by type, or gives a new, unregistered instance when
 * the type is not in the map.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Table;

namespace SoltaTo.PB.Table
{
    public class TableDataMgr : Singleton<TableDataMgr>
    {
        /// <summary>
        /// The constructor subscribes TableCompleteHandle to this event name. Each time it is
        /// raised, completeCount goes up by one.
        /// </summary>
        public static readonly string TableCompleteMessage = "TableCompleteMessage";

        /// <summary>
        /// Static, so it is shared by every instance and outlives OnDestroy. Because AddTable skips
        /// types already present, a second Load keeps the table objects from the first.
        /// </summary>
        static readonly Dictionary<Type, ITable> datas = new Dictionary<Type, ITable>();

        int completeCount;
        /// <summary>
        /// The enumerator is a struct kept in a field, so each MoveNext advances the same walk
        /// across the asynchronous callbacks. A local copy would restart or lose its position.
        /// </summary>
        System.Collections.Generic.Dictionary<System.Type, SoltaTo.PB.Table.ITable>.Enumerator _enumerator;

        System.Action<bool> _loadCallback;
        System.Action<float> _cbUpdateProgress;

        public TableDataMgr()
        {
            // Removed again in OnDestroy. Until then, every raise of the event counts toward
            // completion.
            Singleton<GlobalEventMgr>.Instance.AddListener(TableCompleteMessage, TableCompleteHandle);
        }

        public bool TableDataComplete
        {
            get
            {
                // Stays false while no table is registered, so an empty set never reports
                // complete. With 90 tables and 90 completion events it is true; with 89 events it
                // is false.
                return datas.Count != 0 && datas.Count == completeCount;
            }
        }

        /// <summary>
        /// Until Load has registered a type, GetTable returns a fresh instance of it rather than
        /// the loaded table.
        /// </summary>
        public void Load(Action<bool> loadCallback, Action<float> cbUpdateProgress = null)
        {
            // Tables go into the map in this call order. A second AddTable for the same type is
            // ignored.
            AddTable(new LanguageTable());
            AddTable(new ArgsTable());
            AddTable(new AttributeTable());
            AddTable(new BuffTable());
            AddTable(new BuildLvTable());
            AddTable(new BuildPositionGroupTable());
            AddTable(new BuildPositionTable());
            AddTable(new BuildTable());
            AddTable(new CityAnimationTable());
            AddTable(new CityGainTable());
            AddTable(new ErrorCodeTable());
            AddTable(new HelpTable());
            AddTable(new ItemTable());
            AddTable(new MapAreaTable());
            AddTable(new MessageGroupTable());
            AddTable(new MonsterTable());
            AddTable(new RechargeGiftTable());
            AddTable(new RechargeRewardTable());
            AddTable(new UnionGiftTable());
            AddTable(new VipTable());
            AddTable(new VipResTable());
            AddTable(new ShopTable());
            AddTable(new SoldierSkillTable());
            AddTable(new SoldierTable());
            AddTable(new SoundsTable());
            AddTable(new SpriteNameTable());
            AddTable(new StuffTable());
            AddTable(new TaskTable());
            AddTable(new WorldButtonTable());
            AddTable(new WorldFuncTable());
            AddTable(new WorldQueueFuncTable());
            AddTable(new AnimationTypeTable());
            AddTable(new WorldIndividaulFuncTable());
            AddTable(new WorldAllianceFuncTable());
            AddTable(new WorldQueueTable());
            AddTable(new WorldResTable());
            AddTable(new WorldTable());
            AddTable(new WorldBuildTable());
            AddTable(new PermissionTable());
            AddTable(new UnionGradeNumTable());
            AddTable(new UnionNormalGradeTable());
            AddTable(new UnionAoonuncementTable());
            AddTable(new UnionShopTable());
            AddTable(new OnLineGiftTable());
            AddTable(new UnionTechTypeTable());
            AddTable(new UnionTechLevelTable());
            AddTable(new SignInGiftTable());
            AddTable(new NewbieGuideTable());
            AddTable(new NewbieGuideSubTable());
            AddTable(new NpcTable());
            AddTable(new NewPlayerGiftTable());
            AddTable(new GiftGradeTable());
            AddTable(new MonthCardTable());
            AddTable(new DailyTaskTable());
            AddTable(new DailyTaskRewardTable());
            AddTable(new TechTypeTable());
            AddTable(new TechLevelTable());
            AddTable(new LanguageTypeTable());
            AddTable(new PlayerImageTable());
            AddTable(new UnionCityPlanTable());
            AddTable(new LionCharacterLvTable());
            AddTable(new LionCharacterTable());
            AddTable(new LionLvTable());
            AddTable(new LionSkillLvTable());
            AddTable(new LionSkillTypeTable());
            AddTable(new LionTypeTable());
            AddTable(new PveStageTable());
            AddTable(new PveStageRewardTable());
            AddTable(new PveStageRoadTable());
            AddTable(new ActivityDataTable());
            AddTable(new GoldActivityRewardTable());
            AddTable(new GoldActivityTable());
            AddTable(new HeroExpTable());
            AddTable(new ReconItemTable());
            AddTable(new SearchGradeTable());
            AddTable(new EquipLvTable());
            AddTable(new EquipPartTable());
            AddTable(new TalentGroupTypeTable());
            AddTable(new TalentTechLevelTable());
            AddTable(new TalentTechTypeTable());
            AddTable(new OverviewTable());
            AddTable(new ClickableSkillTable());
            AddTable(new WishTreeTable());
            AddTable(new WishTreeTypeTable());
            AddTable(new TradeTable());
            AddTable(new WarningItemTable());
            AddTable(new AIHelpSettingTable());
            AddTable(new AIHelpLinkTable());
            AddTable(new AIHelpLanguageTable());
            AddTable(new FirstNameTable());
            AddTable(new LastNameTable());
            AddTable(new FilterTable());

            _loadCallback = loadCallback;
            _cbUpdateProgress = cbUpdateProgress;
            // Taken only after every AddTable call. Changing a Dictionary while it is being
            // enumerated makes the next MoveNext throw InvalidOperationException.
            _enumerator = datas.GetEnumerator();
            InitTable();
        }

        void InitTable()
        {
            // InitTable runs again only from inside the success callback, so each table starts
            // only after the one before it has reported.
            if(_enumerator.MoveNext())
            {
                _enumerator.Current.Value.InitTable((isSuccess) =>
                {
                    if(_cbUpdateProgress != null)
                        _cbUpdateProgress((float) completeCount / datas.Count);
                    Debuger.Log("LoadTable->" + _enumerator.Current.Key.Name);
                    // On failure the walk stops here, and loadCallback receives false.
                    if (isSuccess)
                        InitTable();
                    else if (_loadCallback != null)
                        _loadCallback(false);
                });
            }
            else
            {
                // Reached once the enumerator is past the last table. The result is
                // TableDataComplete, which is false if fewer completion events arrived than there
                // are tables.
                if(_loadCallback != null)
                    _loadCallback(TableDataComplete);
            }
        }

        void AddTable<U>(U data) where U : class, ITable
        {
            // The key is the type argument U, which the compiler takes from the argument's static
            // type at the call site.
            if (!datas.ContainsKey(typeof(U)))
            {
                datas.Add(typeof(U), data);
            }
        }

        void TableCompleteHandle()
        {
            ++completeCount;
        }

        public static T GetTable<T>() where T : class, ITable, new()
        {
            // A missing type gives a new T on every call. It is not stored, so nothing set on it
            // is kept.
            if (datas.ContainsKey(typeof(T)))
                return datas[typeof(T)] as T;
            return new T();
        }

        public override void OnDestroy()
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener(TableCompleteMessage, TableCompleteHandle);
            base.OnDestroy();
        }


    }

}
