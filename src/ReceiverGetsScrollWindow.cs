/*
 * Fills the inherited resource table with only the resources the receiver accepts. Each amount is
 * reduced by the trade tax, and SetResNum lets callers update one row's number later.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReceiverGetsScrollWindow : OwnResourcesScrollWindow
{
    public ReceiverGetsScrollWindow() { }

    /// <summary>
    /// Resource types arrive as strings and are parsed to int before they are checked against
    /// receiverAcceptResTypes. A parse failure, a null accept list, or a failed row lookup returns
    /// at once, which skips Repostion for the rows already filled.
    /// </summary>
    public void InitData(List<ResourceAssistVO> resources, float tax, List<int> receiverAcceptResTypes)
    {
        if (null == resources || resources.Count == 0)
        {
            return;
        }

        DisableAllItems();

        int resCount = 0;
        foreach(ResourceAssistVO resource in resources)
        {
            bool resTypeAvailable = false;
            if(receiverAcceptResTypes != null)
            {
                int resType = -1;
                bool isSuccess = int.TryParse(resource.resType, out resType);
                if (false == isSuccess)
                {
                    Debuger.LogError(string.Format("ReceiverGetsScrollWindow InitData failed to parse resType:{0} to int32", resource.resType));
                    return;
                }
                
                resTypeAvailable = receiverAcceptResTypes.Contains(resType);
            }
            else
            {
                Debuger.LogError("ReceiverGetsScrollWindow InitData receiverAcceptResTypes is null!");
                return;
            }

            // Rejected types get no row and keep their earlier rows hidden.
            if (false == resTypeAvailable)
            {
                continue;
            }

            ResAssistItem resItem = GetItem(resource.resType);
            if(null == resItem)
            {
                Debuger.LogError(string.Format("ReceiverGetsScrollWindow InitData GetItem:{0} returned null!", resource.resType));
                return;
            }

            // resCount counts only the rows shown, so accepted rows are packed from index 0 with
            // no gaps left by skipped types.
            resItem.transform.SetSiblingIndex(resCount);
            // Shows what arrives after tax, truncated toward zero. With tax 0.25 and 801 owned:
            // 0.75 * 801 = 600.75, which shows as 600.
            resItem.InitInfo(resource.icon, (int)((1.0f - tax) * resource.ownQuantity));
            resCount++;
        }

        Repostion();
    }

    /// <summary>
    /// GetItem creates and activates a row when none exists yet for resType.
    /// </summary>
    public void SetResNum(string resType, int num)
    {
        ResAssistItem item = GetItem(resType);
        if(null == item)
        {
            Debuger.LogError(string.Format("OwnResourcesScrollWindow SetResNum failed to get resType:{0}", resType));
            return;
        }

        item.UpdateNum(num);
    }
}
