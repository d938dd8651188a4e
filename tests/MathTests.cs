/*
 * Checks colour conversions between hex strings, packed ints and Unity Colors. It also checks how
 * the Area component places itself and reads its id under a parent, and how UICircleScrollView
 * turns its children while dragged. The last two call EngineLoop.Reset first, so objects and frame
 * state left by earlier tests do not leak in.
 */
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
        // 60 % of 255 is 153, so alpha is 153/255, which prints as hex 99.
        Assert.Equal(153 / 255f, success.a, 5);
        Assert.Equal("00FF0099", success.ToHex());

        // The 0x prefix is accepted, and the fourth byte, 80, becomes alpha and is kept in the
        // output.
        Assert.Equal("E4CE3280", ColorUtil.HexToColor("0xe4ce3280").ToHex());
        // ColorToHex writes only the three colour channels, so the top byte 7F of the packed int
        // does not appear.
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

        // Adding Area moves the object: x and y keep the parent's offset (10 + 2 = 12, and 5), but
        // z becomes 0.05 in place of the local 9.
        var area = go.AddComponent<Area>();
        Vector3 p = go.transform.position;
        Assert.Equal(12f, p.x, 4);
        Assert.Equal(5f, p.y, 4);
        Assert.Equal(0.05f, p.z, 4);
        Assert.Equal(305, area.positionID);
        Assert.Equal(3, area.About);
    }

    [Fact]
    public void DraggingTheDialTurnsItAlongTheUICameraRay()
    {
        EngineLoop.Reset();
        var cameraObject = new GameObject("UICamera");
        cameraObject.transform.position = new Vector3(0, 0, -10);
        // The dial's drag works from UICamera's current camera, so one must be set before Press
        // and Drag.
        UICamera.currentCamera = cameraObject.AddComponent<Camera>();

        var dialObject = new GameObject("Dial");
        for (int i = 0; i < 3; i++) new GameObject("Item" + i).transform.SetParent(dialObject.transform, false);
        var dial = dialObject.AddComponent<UICircleScrollView>();
        // One frame lets the dial's start-up run over its three children before the press.
        EngineLoop.RunFrame();

        UICamera.lastWorldPosition = Vector3.zero;
        dial.Press(true);
        var touch = UICamera.currentTouch;
        touch.totalDelta = Vector2.zero;
        touch.pos = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // This first drag, at the centre of the screen, sets where the drag starts; only the
        // second one moves.
        dial.Drag();
        // A tenth of the screen height is one world unit under an orthographic size of 5.
        touch.pos += new Vector2(0, Screen.height / 10f);
        dial.Drag();

        // The expected turn is one world unit × the unscaled frame time × MoveSpeed, converted to
        // radians.
        float angle = 1f * Time.unscaledDeltaTime * dial.MoveSpeed * Mathf.Deg2Rad;
        Vector3 first = dialObject.transform.GetChild(0).localPosition;
        Assert.True(angle > 0f);
        // The first child starts at the origin of a circle of radius 200 centred at (-200, 0), so
        // turning by angle puts it at (-200 + 200·cos, 200·sin). An angle of 0 would leave it at
        // (0, 0).
        Assert.Equal(-200f + Mathf.Cos(angle) * 200f, first.x, 3);
        Assert.Equal(Mathf.Sin(angle) * 200f, first.y, 3);
    }
}
