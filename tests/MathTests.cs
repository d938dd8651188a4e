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
}
