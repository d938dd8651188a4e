/*
 * Header data for the selected resource: icon, name, owned amount.
 */
using UnityEngine;

public class ResSupplyVO
{
    public string Icon { get; set; }
    public string Name { get; set; }
    public int OwnNum { get; set; }
}
