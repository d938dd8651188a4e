/*
 * Gift states Receive at 1 and Check at 2; zero names neither.
 */
using System.Security.Cryptography;
using UnityEngine;

public enum UnionGiftState
{
    Receive = 1,//领取
    Check = 2,//查看
}
