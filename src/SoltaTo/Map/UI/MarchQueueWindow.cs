/*
 * Hosts the scrolling list of march queue rows in a LoopTool, with a toggle sprite that folds the
 * list to MaxShowQueueNum rows or unfolds it to at most LimitMaxShowQueueNum. OnInit caches the
 * LoopTool and the row height. Start takes the initial count from MapMarchQueueMgr, and the
 * mediator later pushes new counts through UpdateMarchQueueListView or RemoveOneMarchQueue. Each
 * of these ends in UpdateSpriteExtra, which decides whether the toggle is visible and places it
 * just below the last visible row. OnPreClose broadcasts PreClose, which the mediator uses to drop
 * its reference.
 */
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class MarchQueueWindow : UIBase
    {
        public const string MarchQueueScrollView = "MarchQueueScrollView";
        public const string Grid = MarchQueueScrollView + "/" + "Grid";
        public const string SpriteExtra = "SpriteExtra";
        public const string LabelExtra = SpriteExtra + "/" + "LabelExtra";
      

        public const string Anchor = "Anchor";
      
       
        private LoopTool loopTool;
        private float height;
        private bool SpriteExtraState = false;
        public  int TotalCount;
        public  const int MaxShowQueueNum=2;
        public const int LimitMaxShowQueueNum = 10;
        private float topScrollY;
        private MarchQueueItemView item;
        protected override void OnInit()
        {
            Trans.Init(MarchQueueScrollView, Grid, SpriteExtra, LabelExtra);
            Trans[SpriteExtra].activeSelf = false;
            this.loopTool = Trans[Grid].GetComponent<LoopTool>();
            this.item = loopTool.itemPrefab.GetComponent<MarchQueueItemView>();
            // The row pitch is the prefab's Background height plus 5 pixels of spacing, and
            // UpdateSpriteExtra uses it to place the toggle.
            height = loopTool.itemPrefab.GetComponent<MarchQueueItemView>().Height;
            height += 5;
            this.InitEvent();
        }

        private void Start() 
        {
            // TotalCount is clamped to 0..LimitMaxShowQueueNum, and the LoopTool is initialized
            // with the count returned here.
            int totalCount = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueCountAndClear();
            this.TotalCount = totalCount;
            TotalCount = Mathf.Clamp(TotalCount, 0, LimitMaxShowQueueNum);
            this.loopTool.Init(totalCount, null);
            item = loopTool.itemPrefab.GetComponent<MarchQueueItemView>();
            Singleton<TimeDataMgr>.Instance.DelayedExecute(0.01f, ()=>
              {
                  UpdateSpriteExtra();
              }); 
        }

        private void InitEvent()
        {
            Trans[SpriteExtra].onClick = OnClickSpriteExtra;
         
        }
        private void ItemInitCallBack(LoopItem item,int index)
        {
            item.Init(index);
        }
        private void OnClickSpriteExtra()
        {
            SpriteExtraState = !SpriteExtraState;
            UpdateSpriteExtra();
        }
        //Window回调，会被MediatorEvent调用
        public void RemoveOneMarchQueue(int maxNum)
        {
            // maxNum is the new total row count. The list is rebuilt with that many rows before
            // the toggle is updated.
            this.loopTool.Init(maxNum, null);
            this.TotalCount = maxNum;
            UpdateSpriteExtra();

        }
        public  void UpdateMarchQueueListView(int count)
        {
            this.TotalCount = count;
            this.loopTool.Init(TotalCount, null);
            UpdateSpriteExtra();
        }
       

        public  void UpdateSpriteExtraText(string text)
        {
            Trans[LabelExtra].text = text;
        }

        /// <summary>
        /// With two or fewer rows the toggle is hidden and the list is left as it is.
        /// </summary>
        private void UpdateSpriteExtra()
        {
           
            if (TotalCount <= MaxShowQueueNum)
            {
                Trans[SpriteExtra].activeSelf =false;
                return; 
            }
            Trans[SpriteExtra].activeSelf = true;
           
            // When SpriteExtraState is true, only MaxShowQueueNum rows are shown and the label
            // gives the hidden count. For example, TotalCount 5 gives "UnfoldTips" followed by 3.
            if (SpriteExtraState)
            {
                loopTool.Refresh(MaxShowQueueNum, null);
                Vector3 pos = this.Trans[SpriteExtra].transform.localPosition;
                topScrollY = Trans[Anchor].transform.localPosition.y;
                // The toggle sits below the anchor by the height of the visible rows. For example,
                // with a pitch of 65, two rows put it 130 below the anchor.
                Trans[SpriteExtra].transform.localPosition = new Vector3(pos.x, topScrollY - height * MaxShowQueueNum);
                UpdateSpriteExtraText(UIUtil.XLAT("UnfoldTips") + (TotalCount - MaxShowQueueNum));
            }
            else
            {
                // When unfolded, the count is capped at LimitMaxShowQueueNum, so 12 entries show
                // 10 rows and the toggle sits 10 pitches below the anchor.
                TotalCount = Mathf.Clamp(TotalCount, 0, LimitMaxShowQueueNum);
                loopTool.Refresh(TotalCount, null);
                Vector3 pos = this.Trans[SpriteExtra].transform.localPosition;
                topScrollY = Trans[Anchor].transform.localPosition.y;
                Trans[SpriteExtra].transform.localPosition = new Vector3(pos.x, topScrollY - height * TotalCount);
                UpdateSpriteExtraText(UIUtil.XLAT("ShrinkTips"));
            } 
        }
        private void SetSpriteExtraPos()
        {
            
        }
        public override void OnPreClose()
        {
            // The list opens unfolded the next time, queue events are removed, and then PreClose
            // is broadcast for the mediator's listener.
            SpriteExtraState = false;
            Singleton<MapMarchQueueMgr>.Instance.RemoveMarchQueueEventAll();
            Broadcast(UIBase.PreClose);
        }
    }
}
