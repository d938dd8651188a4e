/*
 * Battle result fields copied from a battle reply and passed with the result-window notification.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class PveStageResultVO
{
    public bool result;
    public int star;
    public int hurt_num;
    public int hurt_percent;
    public List<ItemsField> items;
}
