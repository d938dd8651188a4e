/// <summary>
/// Shows two texts side by side; Set writes its first argument to the left label and its last to
/// the right.
/// </summary>
public class DetailMiniItem : UIBase
{
    const string left = "leftLab";
    const string right = "rightLab";

    public DetailMiniItem()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(left, right);
    }

    public void Set(string _left, string _center, string _right)
    {
        Trans[left].label.text = _left;
        Trans[right].label.text = _right;
    }
}
