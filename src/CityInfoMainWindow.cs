/// <summary>
/// Full-screen city info window whose close button, after the base close, broadcasts PreClose so
/// the mediator drops its listener and View.
/// </summary>
internal class CityInfoMainWindow : UIFullScreen
{
    const string CloseButton = "Top/CloseButton";
    const string NameLabel = "Top/NameLabel";

    protected override void OnInit()
    {
        Trans.Init(new string[] { CloseButton, NameLabel });
        Trans[CloseButton].onClick = this.OnCloseBtnClick;
        SetTitleName(NameLabel, "CityInfo");
    }

    public override void OnCloseBtnClick()
    {
        base.OnCloseBtnClick();
        Broadcast(PreClose);
    }
}
