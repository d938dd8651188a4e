/// <summary>
/// Shows one tooltip line as the name, a colon, and the value inside a colored tag.
/// </summary>
public class TDTipItem : FindNoder {

	const string lbl = @"lbl";

	protected override void OnInit ()
	{

	}

	public void Refresh(TipVO VO){
		Trans [lbl].text = VO.Name + " : [F5F0B7FF]" + VO.Val  + "[-]";
	}
}
