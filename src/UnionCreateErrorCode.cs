/*
 * Union creation results: zero is Qualified, and the repeated-name codes run from 1401 to 1403.
 */
using System.Security.Cryptography;
using UnityEngine;

public enum UnionCreateErrorCode
{
    Qualified = 0,      //符合规范
    NameRepeated = 1401,//玩家创建联盟名字重复
    ShortNameRepeated = 1402,//玩家创建联盟缩写重复
    DescRepeated = 1403,//玩家创建联盟宣言重复
}
