/*
 * Displays one world-map monster: a random localized caption, level and name, energy cost,
 * recommended power, coordinates, a model drawn through RenderTextureCamera, and a grid of pooled
 * drop item blocks. Button clicks are not acted on here; they are broadcast as keys (the button
 * path constants or msg_search) for a mediator to handle. RefreshBtn compares the monster's
 * configured level with one above the player's highest killed level, then shows either the attack
 * button or the search button with a tip. OnPreClose returns the drop blocks to the UI pool, stops
 * the model render and then broadcasts PreClose.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace SoltaTo.Map.UI
{
    // 怪物窗口
	/// <summary>
	/// Monster window.
	/// </summary>
    public class MonsterWindow : UIPopup
    {
        /// <summary>
        /// These are child paths resolved through Trans. The button paths also serve as the keys
        /// broadcast on click.
        /// </summary>
        public const string monsterTexture = "widget/typeTexture";
        public const string monsterWord = "widget/wordLabel";
        public const string monsterName = "widget/titleLab";
        public const string adviseFightPower = "widget/fightLabel";
        public const string posLabel = "widget/posLabel";
        public const string attackBtn = "widget/attackBtn";
        public const string spyBtn = "widget/spyBtn";
        public const string DropShowScrollView = "widget/DropShowScrollView/";
        public const string DropShowGrid = "widget/DropShowScrollView/DropShowGrid";
        public const string markBtn = "widget/markBtn";
        public const string shareBtn = "widget/shareBtn";
        public const string consumeLabel = "widget/consumeLabel";
        public const string gain = "widget/gain";
        public const string talkBtn = "widget/talkBtn";
        public const string desLabel = "widget/desLabel";
        public const string searchBtn = "widget/searchBtn";
        public const string searchLbl = "widget/searchBtn/lbl";
        public const string killMaxLvTipLbl = "widget/killMaxLvTipLbl";
        /// <summary>
        /// 搜索
        /// </summary>
        public const string msg_search = "msg_search";


        public const string CameraModal = "CameraModal";
        private GameObject modalObj;

        protected override void OnInit()
        {
            Trans.Init(monsterTexture, monsterWord, monsterName, adviseFightPower, posLabel,
                       attackBtn, spyBtn, DropShowScrollView, DropShowGrid, markBtn, shareBtn, consumeLabel, gain, talkBtn, desLabel, CameraModal);
            InitEvent();
        }

        private void Start()
        {
            // Fixed localized captions are set once in Unity's Start. The attack and search
            // captions pass the two extra flags to XLAT.
            Trans[gain].text = UIUtil.XLAT("Monster_May_drop");
            Trans[attackBtn].text = UIUtil.XLAT("Attack", true, true);
            Trans[searchBtn].text = UIUtil.XLAT("Search", true, true);
            Trans[searchLbl].text = UIUtil.XLAT("QuickSearch");

        }

        public override void OnPreClose()
        {
            // After each released block the index steps back by one, so the same position is read
            // again on the next pass.
            Transform parent = Trans[DropShowGrid].transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                var block = parent.GetChild(i).GetComponent<BlockView>();
                if (block != null)
                {
                    ResourceMgr.Instance.ReleaseObj(block.gameObject, ResourceMgr.PoolType.ui);
                    i--;
                }
            }

            ReleaseModal();

            // PreClose is broadcast only after the blocks and the model are released, and it makes
            // the mediator drop its listeners and its View.
            Broadcast(PreClose);
        }

        private void InitEvent()
        {
            Trans[attackBtn].onClick = OnClickButtonAttack;
            Trans[spyBtn].onClick = OnClickButtonDetect;
            //收藏按钮
            Trans[markBtn].onClick = OnMarkBtnClick;

            //分享按钮
            Trans[shareBtn].onClick = OnShareBtnClick;
            //交流按钮
            Trans[talkBtn].onClick = OnTalkBtnClick;

            //搜索按钮
            Trans[searchBtn].onClick = delegate () { Broadcast(msg_search); };
        }

        /// <summary>
        /// 刷新按钮>搜索buttons
        /// </summary>
        public void RefreshBtn(int MonsterID)
        {
            // Without a WorldTable row, the error is logged and the buttons keep their previous
            // visibility.
            var wablePB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.WorldTable>().GetData(MonsterID);
            if (wablePB == null) { Debuger.LogError("MonsterWindow RefreshBtn() No Find Data! {0}", MonsterID); return; }

            int configLv = wablePB.lv;  //怪物配置等级
            // Example: KillMonsterMaxLv 4 gives monsterLv 5. A monster configured at level 5 or
            // lower shows the attack button. At level 6 the search button shows, with a tip naming
            // level 5.
            int monsterLv = Singleton<UserDataMgr>.Instance.KillMonsterMaxLv + 1;  //日志等级-1 + 1
            if (configLv <= monsterLv)
                ShowAttackBtn(true);
            else
            {
                ShowAttackBtn(false);
                StringBuilder valueKillMonsterLv = new StringBuilder();
                // Builds the level text wrapped in NGUI colour markup and inserts it into the
                // localized AttackMonsterTip format.
                valueKillMonsterLv.Append("[09ff00]").Append(UIUtil.XLAT("Grade")).Append(" ").Append(monsterLv).Append("[-]");
                Trans[killMaxLvTipLbl].text = string.Format(UIUtil.XLAT("AttackMonsterTip"), valueKillMonsterLv.ToString());
            }

        }

        /// <summary>
        /// 本身等级>日志+1 隐藏攻击按钮和提示显示，显示搜索按钮,反之则相反
        /// </summary>
        public void ShowAttackBtn(bool BState)
        {
            // The attack button is always the opposite of the search button and the level tip, so
            // exactly one of the two choices is visible.
            Trans[attackBtn].activeSelf = BState;
            Trans[searchBtn].activeSelf = !BState;
            Trans[killMaxLvTipLbl].activeSelf = !BState;
        }

        /// <summary>
        /// 初始化掉落综合列表
        /// </summary>
        /// <param name="items"></param>
        public void InitDropItemsShow(List<int> items)
        {
            // A reused window still holds the last monster's drops; they go back to the pool first.
            Transform parent = Trans[DropShowGrid].transform;
            // Walks from the last child down to index 0, returning each child that holds a
            // BlockView to the UI pool.
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                var block = parent.GetChild(i).GetComponent<BlockView>();
                if (block != null)
                    ResourceMgr.Instance.ReleaseObj(block.gameObject, ResourceMgr.PoolType.ui);
            }

            for (int i = 0; i < items.Count; i++)
            {
                // Each drop ID becomes a block under the grid, scaled to 0.8 with its child
                // BoxCollider enabled. The collider must exist, because it is used without a null
                // check.
                var blockItem = BlockView.GetBlockItem(items[i]);                
                ComUtil.AttachIdentity(Trans[DropShowGrid].transform, blockItem.transform);
                blockItem.transform.localScale = Vector3.one * 0.8f;
                var collider = blockItem.GetComponentInChildren<BoxCollider>();
                collider.enabled = true;
            }

            // Reposition lays out the blocks attached above inside the grid.
            Trans[DropShowGrid].grid.Reposition();
        }


        /// <summary>
        /// 更新怪物信息
        /// </summary>
        /// <param name="vo">Vo.</param>
        public void UpdateMonsterInfo(MonsterEntityVO vo)
        {
            // A missing VO, monster type or world prop logs an error and leaves every label and
            // the model unchanged.
            if (vo == null || vo.MonsterType == null || vo.WorldProp == null)
            {
                Debuger.LogError("MonsterInfoVO is null");
                return;
            }
            // Picks one caption key at random from the monster type's Dic list, which must not be
            // empty.
            var caption = GetRandomValue(vo.MonsterType.Dic);
            Trans[monsterWord].text = LocalizationMgr.GetLanguage(caption);
            // Example: level 12 renders as bold "Lv 12 Name", with the level tinted by the colour
            // tag and the name localized.
            Trans[monsterName].text = string.Format("[b]Lv [30D78BFF]{0}[-] {1}[-]", vo.WorldProp.lv, UIUtil.XLAT(vo.WorldProp.Name));
            Trans[consumeLabel].text = string.Format("{0} {1}", UIUtil.XLAT("Coast_enegy"), vo.MonsterType.Enargy);
            Trans[adviseFightPower].text = string.Format("{0}:{1}", UIUtil.XLAT("Recommend_power"), vo.MonsterType.RecommendPower);
            Trans[posLabel].text = string.Format("{0} [u]X:{1} Y:{2}[/u]", UIUtil.XLAT("Coordinate"), vo.TilePosition.x, vo.TilePosition.y);
            Trans[desLabel].text = LocalizationMgr.GetLanguage("MonsterHelp1");

            // The model path is built from WorldProp.Model. The shared RenderTextureCamera keeps
            // drawing it until ReleaseModal calls EndRender.
            string monsterMoldetPath = "GameMaps/Monster2d/" + vo.WorldProp.Model;
            RenderTextureCamera.Instance.StartRender(monsterMoldetPath);
        }

        public void ReleaseModal()
        {
            RenderTextureCamera.Instance.EndRender();
        }

        private void OnClickButtonAttack()
        {
            Broadcast(attackBtn);
        }

        private void OnClickButtonDetect()
        {
            Broadcast(spyBtn);
        }

        private void OnShareBtnClick()
        {
            Broadcast(shareBtn);
        }

        private void OnMarkBtnClick()
        {
            Debuger.Log("按下收藏按钮");
            Broadcast(markBtn);
        }

        private void OnTalkBtnClick()
        {
            Debuger.Log("按下交流按钮");
        }

        private string GetRandomValue(List<string> list)
        {
            var count = list.Count;
            // Unity's integer Random.Range excludes its upper bound, so the index falls in
            // 0..count-1. An empty list leaves no valid index.
            int randomNum = UnityEngine.Random.Range(0, count);
            return list[randomNum];
        }
    }
}
