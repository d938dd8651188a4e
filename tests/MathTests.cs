using UnityEngine;
using Xunit;

public class MathTests
{
    [Fact]
    public void HexColoursSurviveTheTripThroughColorAndBack()
    {
        // PlaceWindow's placing colour: green at 60 %.
        Color success = ColorUtil.HexToColor3WithAlphaPercent("#00ff00", 60);
        Assert.Equal(1f, success.g);
        Assert.Equal(153 / 255f, success.a, 5);
        Assert.Equal("00FF0099", success.ToHex());

        Assert.Equal("E4CE3280", ColorUtil.HexToColor("0xe4ce3280").ToHex());
        Assert.Equal("E4CE32", ColorUtil.ColorToHex(ColorUtil.ToColor(0x7FE4CE32)));
    }

    [Fact]
    public void CityAreaSortsByHeightAndTakesItsIdFromItsName()
    {
        EngineLoop.Reset();
        var city = new GameObject("Area");
        city.transform.position = new Vector3(10, 0, 0);
        var go = new GameObject("305");
        go.transform.SetParent(city.transform, false);
        go.transform.localPosition = new Vector3(2, 5, 9);

        var area = go.AddComponent<Area>();
        Vector3 p = go.transform.position;
        Assert.Equal(12f, p.x, 4);
        Assert.Equal(5f, p.y, 4);
        Assert.Equal(0.05f, p.z, 4);
        Assert.Equal(305, area.positionID);
        Assert.Equal(3, area.About);
    }
}
