using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays count cells out in rows of col, each row centred on x = 0 and the rows centred on y = 0,
/// going down; cells are width by height.
/// </summary>
public class GridFormationTool
{
    private float width;
    private float height;
    private int col;

    public GridFormationTool(float width, float height, int col)
    {
        this.width = width;
        this.height = height;
        this.col = col;
    }

    public List<Vector3> Calc(int count)
    {
        List<Vector3> list = new List<Vector3>();
        int rows = (count + col - 1) / col;
        for (int i = 0; i < count; i++)
        {
            int row = i / col;
            int inRow = row < rows - 1 ? col : count - row * col;
            float x = (i % col - (inRow - 1) * 0.5f) * width;
            float y = ((rows - 1) * 0.5f - row) * height;
            list.Add(new Vector3(x, y, 0));
        }
        return list;
    }
}
