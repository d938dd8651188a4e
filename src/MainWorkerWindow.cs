/*
 * Shows the worker panel as a drawer that opens and closes. UpdateWorker releases the pooled rows
 * from the last update, asks MainWorkerController for the entries and fills the grid. The first
 * entry reuses the template item. Each later entry comes from the UI pool and gets position and
 * alpha tweens that depend on the open state. IntiWorkerBtn then sizes the background and places
 * the toggle button for the number of build rows. The open state is restored from the controller
 * on enable and saved back on disable.
 */
using System.Collections.Generic;
using SoltaTo.ObjectPool;
using UnityEngine;

/// <summary>
/// 工作队UI
/// </summary>
public class MainWorkerWindow : UIBase
{
    /// <summary>
    /// 工作队Item
    /// </summary>
    private const string WorkerItem = "Item";

    /// <summary>
    /// 工作队grid
    /// </summary>
    private const string WorkerGrid = "Grid";

    /// <summary>
    /// 工作队按钮
    /// </summary>
    private const string WorkerBtn = "Btn";

    /// <summary>
    /// 开关状态
    /// </summary>
    private bool _isOpen;

    /// <summary>
    /// Grid偏移坐标
    /// </summary>
    private int _offset;

    /// <summary>
    /// 按钮高度
    /// </summary>
    private int _btnHeight;

    /// <summary>
    /// 建造数量
    /// </summary>
    private int _buildCount;

    //背景默认高度
    private readonly int _bgDefaultHeight=170;
    
    /// <summary>
    /// 抽屉默认位置
    /// </summary>
    private readonly int _drawerDefaultPos = -144;

    /// <summary>
    /// Tween动画
    /// </summary>
    private TweenHeight _bgTween;
    private TweenPosition _btnTween;

    private UIPlayTween _playTween;

    private List<GameObject> _workerList = new List<GameObject>();

    protected override void OnInit()
    {
        Trans.Init(WorkerItem, WorkerGrid, WorkerBtn);
        InitView();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitView()
    {
        Trans[WorkerBtn].onClick = OnWorkerBtnClick;

        //初始化偏移值
        _offset = Mathf.RoundToInt(Trans[WorkerGrid].grid.cellHeight);

        //初始化按钮高度
        _btnHeight = Trans[WorkerBtn].sprite.height;

        _playTween = Trans[WorkerBtn].GetComponent<UIPlayTween>();

        //添加动画
        _bgTween = TweenUtil.AddTweenHeight(Trans.Root.gameObject, _bgDefaultHeight, _bgDefaultHeight, 0.05f);
        _btnTween = TweenUtil.AddTweenPosition(Trans[WorkerBtn].gameObject, Vector3.zero, Vector3.zero, 0.05f);
    }

    protected override void OnEnable()
    {
        _isOpen = Singleton<MainWorkerController>.Instance.IsOpen;
    }

    protected override void OnDisable()
    {
        Singleton<MainWorkerController>.Instance.IsOpen = _isOpen;
    }

    /// <summary>
    /// 刷新工作对
    /// </summary>
    public void UpdateWorker()
    {
        ClearWorkerList();

        //获取工作队信息
        List<WorkerMainVO> workingerList = Singleton<MainWorkerController>.Instance.GetWorkerMainVO();
        if (workingerList.Count > 0)
        {
            // Entry 0 is always the worker row, so the count of build rows is the list size minus
            // one.
            _buildCount = workingerList.Count - 1;
            for (int i = 0; i < workingerList.Count; i++)
            {
                GameObject item;

                if (i == 0)
                {
                    item = Trans[WorkerItem].gameObject;
                }
                else
                {
                    //创建gameobject
                    item = PoolMgr.Instance.InitPool(Trans[WorkerItem].gameObject, PoolType.UI);

                    //添加到grid节点下
                    ComUtil.AttachIdentity(Trans[WorkerGrid].transform, item.transform);

                    //设置动画位置
                    Vector3 pos1 = new Vector3(0, (2 - i) * _offset, 0);
                    Vector3 pos2 = new Vector3(0, (1 - i) * _offset, 0);

                    //透明度
                    int alpha1 = 0;
                    int alpha2 = 1;
                    // When open, the row starts at pos2 fully visible and its tweens lead to pos1
                    // at alpha 0. When closed, it starts hidden at pos1 and the tweens lead back,
                    // so each row's tweens run toward the opposite state.
                    if (_isOpen)
                    {
                        TweenUtil.AddTweenPosition(item, pos2, pos1, 0.05f);
                        item.transform.localPosition = pos2;

                        TweenUtil.AddTweenAlpha(item, alpha2, alpha1, 0.05f);
                        item.GetComponent<UISprite>().alpha = alpha2;
                    }
                    else
                    {
                        TweenUtil.AddTweenPosition(item, pos1, pos2, 0.05f);
                        item.transform.localPosition = pos1;

                        TweenUtil.AddTweenAlpha(item, alpha1, alpha2, 0.05f);
                        item.GetComponent<UISprite>().alpha = alpha1;
                    }
                }

                //激活
                item.SetActive(true);

                MainWorkerItem worker = ComUtil.GetSafeComponent<MainWorkerItem>(item);
                worker.Init(workingerList[i]);

                _workerList.Add(item);
            }
            // Runs after every row is attached so the grid lays out all of them together.
            Trans[WorkerGrid].grid.Reposition();

            //初始化开关
            IntiWorkerBtn();
        }
    }

    private void OnWorkerBtnClick()
    {
        _isOpen = !_isOpen;

        UpdateWorkerBtn();
    }

    /// <summary>
    /// 初始化开关
    /// </summary>
    private void IntiWorkerBtn()
    {
        // With no build rows there is nothing to expand. The button is hidden, the background
        // shrinks by the button's height, and the state is forced closed.
        if (_buildCount == 0)
        {
            //隐藏滑动按钮
            Trans[WorkerBtn].activeSelf = false;

            //背景滑动
            Trans.Root.sprite.height = _bgDefaultHeight - _btnHeight;

            _isOpen = false;
        }
        else if (_buildCount > 0)
        {
            //设置背景滑动
            int bgFrom = _bgDefaultHeight;
            // Example with a 40-pixel cell and two build rows: the background runs between 170 and
            // 250, and the button runs between y=-144 and y=-224.
            int bgTo = _bgDefaultHeight + (_buildCount * _offset);
            Vector3 btnFrom = new Vector3(0,_drawerDefaultPos, 0);
            Vector3 btnTo = new Vector3(0, _drawerDefaultPos - (_buildCount * _offset), 0);

            // The height and button position for the current state are applied now and become the
            // tweens' from values, so the tweens run toward the other state.
            if (_isOpen)
            {
                _bgTween.from = bgTo;
                _bgTween.to = bgFrom;
                Trans.Root.sprite.height = bgTo;

                //设置按钮滑动
                _btnTween.from = btnTo;
                _btnTween.to = btnFrom;
                Trans[WorkerBtn].transform.localPosition = btnTo;
            }
            else
            {
                _bgTween.from = bgFrom;
                _bgTween.to = bgTo;
                Trans.Root.sprite.height = bgFrom;

                //设置按钮滑动
                _btnTween.from = btnFrom;
                _btnTween.to = btnTo;
                Trans[WorkerBtn].transform.localPosition = btnFrom;
            }
            UpdateWorkerBtn();
            Trans[WorkerBtn].activeSelf = true;
        }
    }

    /// <summary>
    /// 更新按钮状态
    /// </summary>
    private void UpdateWorkerBtn()
    {
        if (_isOpen)
        {
            Trans[WorkerBtn].spriteName = "TY_ZKjiantou01";
        }
        else
        {
            Trans[WorkerBtn].spriteName = "TY_ZKjiantou02";
        }
    }

    /// <summary>
    /// 清除工作对
    /// </summary>
    private void ClearWorkerList()
    {
        int cnt = _workerList.Count;
        if (cnt > 0)
        {
            // Starts at 1 because item 0 is the template object itself rather than a pooled copy,
            // so only copies are released to the pool.
            for (int i = 1; i < cnt; i++)
            {
                PoolMgr.Instance.ReleasePool(_workerList[i], PoolType.UI);
            }
            _workerList.Clear();
        }
    }
}
