/*
 * Shop kinds: None is 0, TimeShop 1 and PointShop 2.
 */
using UnityEngine;

public enum VIPShopType
{
    None = 0,
    TimeShop = 1,		// 每日抢购
    PointShop = 2,		// VIP商店
}
