/*
 * Keeps the soldier models in the city formation in step with the server's soldier counts for
 * infantry, cavalry, archers and chariots. For each type, Arrange turns the soldier count into a
 * model count and compares it with the count cached from its previous call. Only the difference is
 * created or destroyed. Models sit on a grid of 4 columns with a gap every 3 rows, and each is
 * named by row and column so removal can find it again. Start runs the update once, and
 * FormationMediator calls UpdateFormation on later notifications.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 管理 MapInfantry,MapCalavlry 士兵管理
/// </summary>
public class Formation : MonoBehaviour
{
    /// <summary>
    /// These hold the model count per type from the previous Arrange call; they start at 0.
    /// </summary>
    private int cachedBubingShowNum;
    private int cachedQibingShowNum;
    private int cachedGongbingShowNum;
    private int cachedCheBingShowNum;

    private string strPrefab = string.Empty;
    private string strFormation = string.Empty;
    private string strTmp = string.Empty;

    private void Start()
    {
        UpdateFormation();
    }

    public void UpdateFormation()
    {
        Arrange(SoldierType.Infantry);
        Arrange(SoldierType.Cavalry);
        Arrange(SoldierType.Range);
        Arrange(SoldierType.Chariot);

    }

    private void Arrange(SoldierType soldierType)
    {

        int needShowNum = 0, lastShowNum = 0, curShowNumMax = 0;
        Vector3 startPos = new Vector3();
        Vector3 formationnumscale = Vector3.one;
        GameObject formationObj = GameObject.FindGameObjectWithTag("CityFormation");
        if (null == formationObj)
        {
            Debuger.LogError("FormationMediator UpdateFormation() No Find Formation Object");
            return;
        }
        switch (soldierType)
        {
            case SoldierType.Infantry:
                strFormation = FormationConst.StrBubing;
                strPrefab = FormationConst.StrBubingPrefab;
                needShowNum = Singleton<ServerDataMgr>.Instance.GetFlagSoldierInfoLstByType(SoldierType.Infantry);
                lastShowNum = cachedBubingShowNum;
                // OneConvertMany is a float, so this is float division that CeilToInt rounds up.
                // For example, 41 soldiers gives 2.05 and then 3 models; 0 soldiers gives 0.
                curShowNumMax = Mathf.CeilToInt(needShowNum / FormationConst.OneConvertMany);
                // The cache is overwritten here, before any model is built or destroyed.
                cachedBubingShowNum = curShowNumMax;
                formationnumscale = FormationConst.BubingLocalScale;
                break;
            case SoldierType.Cavalry:
                strFormation = FormationConst.StrQibing;
                strPrefab = FormationConst.StrQibingPrefab;
                needShowNum = Singleton<ServerDataMgr>.Instance.GetFlagSoldierInfoLstByType(SoldierType.Cavalry);
                lastShowNum = cachedQibingShowNum;
                curShowNumMax = Mathf.CeilToInt(needShowNum / FormationConst.OneConvertMany);
                cachedQibingShowNum = curShowNumMax;
                formationnumscale = FormationConst.QibingLocalScale;
                break;
            case SoldierType.Range:
                strFormation = FormationConst.StrGongbing;
                strPrefab = FormationConst.StrGongbingPrefab;
                needShowNum = Singleton<ServerDataMgr>.Instance.GetFlagSoldierInfoLstByType(SoldierType.Range);
                lastShowNum = cachedGongbingShowNum;
                curShowNumMax = Mathf.CeilToInt(needShowNum / FormationConst.OneConvertMany);
                cachedGongbingShowNum = curShowNumMax;
                formationnumscale = FormationConst.GobingLocalScale;
                break;
            case SoldierType.Chariot:
                strFormation = FormationConst.StrChebing;
                strPrefab = FormationConst.StrChebingPrefab;
                needShowNum = Singleton<ServerDataMgr>.Instance.GetFlagSoldierInfoLstByType(SoldierType.Chariot);
                lastShowNum = cachedCheBingShowNum;
                curShowNumMax = Mathf.CeilToInt(needShowNum / FormationConst.OneConvertMany);
                cachedCheBingShowNum = curShowNumMax;
                formationnumscale = FormationConst.ChebingLocalScale;
                break;
            default:
                Debuger.LogError("Formation Arrange() No The Type Soldier " + soldierType);
                break;
        }
        Transform infantryFormationTF = formationObj.transform.Find(strFormation);
        if (null == infantryFormationTF)
        {
            Debuger.LogError("Formation Arrange() Find bubing is Null!");
            return;
        }
        startPos = infantryFormationTF.position;
        // Only the new indexes are built. For example, going from 3 to 5 models creates indexes 3
        // and 4.
        if (curShowNumMax > lastShowNum)//add one
        {
            for (int startLoop = lastShowNum; startLoop < curShowNumMax; ++startLoop)
            {
                // The index maps to a grid cell, e.g. index 5 with 4 columns is row 1, column 1.
                // Indexes from row 9 onward end the loop, so at most 36 models appear.
                int rowTotalIndex = startLoop / FormationConst.ColumnEachFormation;
                int colTotalIndex = startLoop % FormationConst.ColumnEachFormation;
                if (rowTotalIndex >= FormationConst.RowTotalEachFormation)
                {
                    return;
                }
                GameObject prefabObj = Singleton<ResourceMgr>.Instance.Load<GameObject>(strPrefab, LoadType.Resources);
                if (null == prefabObj)
                {
                    Debuger.LogError("Formation Arrange() No Find Asset : " + strPrefab);
                    return;
                }

                GameObject gameObject = Instantiate(prefabObj) as GameObject;
                if (null == gameObject)
                {
                    Debuger.LogError("Formation Arrange() Instantiate prefabObj is null! " + strPrefab);
                    return;
                }
                Animator animator = gameObject.GetComponent<Animator>();
                if (null == animator)
                {
                    Debuger.LogError("Formation Arrange() No Find Animator");
                    return;
                }
                animator.Play(AIUtil.StandLeftForward);
                gameObject.layer = LayerMask.NameToLayer("Scene");
                ComUtil.Attach(infantryFormationTF, gameObject.transform);
                gameObject.transform.localScale = formationnumscale;
                // Row and column digits are joined with no separator, e.g. "bubing_11". The
                // destroy branch rebuilds exactly this name to find the model.
                gameObject.name = strFormation + "_" + rowTotalIndex + colTotalIndex;
                // Integer division gives one extra row step every 3 rows, e.g. row 4 is placed 5
                // ColOffset steps from the start. Rows step by ColOffset and columns by RowOffset.
                int rowSurplus = Mathf.FloorToInt(rowTotalIndex / FormationConst.RowSingleFormation);
                gameObject.transform.position = startPos + (rowTotalIndex + rowSurplus) * FormationConst.ColOffset + colTotalIndex * FormationConst.RowOffset;
                gameObject.transform.position = Utils.Common.BaseUtil.SyncHeight(gameObject.transform.position);
            }
        }
        else if (lastShowNum > curShowNumMax)//destroy one
        {
            // The highest indexes are removed first. For example, going from 5 to 2 models removes
            // indexes 2, 3 and 4.
            for (int startLoop = curShowNumMax; startLoop < lastShowNum; ++startLoop)
            {
                int rowTotalIndex = startLoop / FormationConst.ColumnEachFormation;
                int colTotalIndex = startLoop % FormationConst.ColumnEachFormation;
                if (rowTotalIndex >= FormationConst.RowTotalEachFormation)
                {
                    return;
                }
                strTmp = strFormation + "_" + rowTotalIndex + colTotalIndex;
                Transform obj = infantryFormationTF.Find(strTmp);
                if (null != obj)
                {
                    Destroy(obj.gameObject);
                }
                else
                {
                    // A missing model is logged and the loop moves on to the next index.
                    Debuger.LogError("Formation Arrange() No Find Should Destroy Object! " + strTmp);
                }
            }
        }
    }
}
