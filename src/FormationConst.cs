/*
 * Holds the settings Formation.Arrange reads: prefab resource paths and child node names for each
 * soldier type, the soldiers-per-model ratio, grid limits, step vectors and per-type model scale.
 */
using UnityEngine;

public static class FormationConst
{
    public static readonly string StrBubingPrefab = "Prefabs/Scene/Map/MapInfantry";

    public static readonly string StrQibingPrefab = "Prefabs/Scene/Map/MapCalavlry";

    public static readonly string StrGongbingPrefab = "Prefabs/Scene/Map/MapArcher";

    public static readonly string StrChebingPrefab = "Prefabs/Scene/Map/MapChariot";

    public static readonly string StrBubing = "bubing";

    public static readonly string StrQibing = "qibing";

    public static readonly string StrGongbing = "gongbing";

    public static readonly string StrChebing = "chebing";

    /// <summary>
    /// This is a float so the division in Arrange keeps its fraction and rounds up.
    /// </summary>
    public static float OneConvertMany = 20f;

    /// <summary>
    /// A grid of 9 rows by 4 columns caps each type at 36 models. A spacing gap is added after
    /// every 3 rows.
    /// </summary>
    public static int RowTotalEachFormation = 9;

    public static int ColumnEachFormation = 4;

    public static int RowSingleFormation = 3;

    /// <summary>
    /// Arrange adds RowOffset once per column and ColOffset once per row.
    /// </summary>
    public static Vector3 RowOffset = new Vector3(0.25f, 0.12138636f, 0f);

    public static Vector3 ColOffset = new Vector3(0.25f, -0.12665366f, 0f);


    public static Vector3 BubingLocalScale = new Vector3(1f, 1f, 1f);

    public static Vector3 QibingLocalScale = new Vector3(0.9f, 0.9f, 0.9f);
    public static Vector3 GobingLocalScale = new Vector3(1f, 1f, 1f);
    public static Vector3 ChebingLocalScale = new Vector3(0.6f, 0.6f, 0.6f);
}
