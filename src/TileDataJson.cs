/// <summary>
/// Serializable grid record: a flat Datas int array, with Height and Wight fields that both default
/// to 1200.
/// </summary>
[System.Serializable]
public class TileDataJson
{
    public int[] Datas;
    public int Height =1200;
    public int Wight =1200;
}
