/*
 * Draws a bordered table from a two-dimensional string array by cloning a template label and line
 * sprite under root, then resizes its widget to the drawn bounds. DrawSheet sets the row and
 * column counts, FitWidth derives the column width, _Draw lays out rows from the top down, and
 * UpdateWrapWidget measures the result.
 */
using UnityEngine;

public class SheetView : MonoBehaviour {

	/// <summary>
	/// Minimum row height; a row grows to fit its tallest label.
	/// </summary>
	private int cellYMin = 46;
	public int Rows ;
	public int Cols ;
	public int Width ;

	private int _w ;
	private int cellX;

	private UIWidget wrap;
	private UILabel labelObj;
	private UISprite lineObj ;
	private Transform root ;
	void Awake()
	{
		wrap= ComUtil.GetSafeComponent<UIWidget>(this.gameObject);
		// The top pivot makes y 0 the top edge, so rows are placed at negative y.
		wrap.pivot = UIWidget.Pivot.Top;
		labelObj=transform.Find("labelObj").GetComponent<UILabel>();
		lineObj = transform.Find("lineObj").GetComponent<UISprite>();
		root = transform.Find("root"); }
	public void DrawSheet(string[,] data)
	{
		Cols = data.GetLength(1);
		Rows = data.GetLength(0);
		FitWidth();
		_Draw(data);
		UpdateWrapWidget();
	}
	
	private void _Draw(string[,] data)
	{
		int newY = 0;
		//横
		for(int i=0;i<Rows;i++)
		{
			UISprite line = GameObject.Instantiate(lineObj.gameObject).GetComponent<UISprite>();
			ComUtil.AttachIdentity (root, line.transform);
			line.gameObject.SetActive (true);
			line.width=_w;
			line.height=2;
			line.transform.localPosition=new Vector3(0,newY,0);
			int cellY=cellYMin;
			// First column centre. With Width 600 and 4 columns, cellX is 150 and the centres fall
			// at -225, -75, 75 and 225.
			int newX = (int)(-Width*0.5f+cellX*0.5f);
			//竖
			for(int j=0;j<Cols;j++)
			{
				string txt = data[i,j];
				UILabel label =GameObject.Instantiate(labelObj.gameObject).GetComponent<UILabel>();
				ComUtil.AttachIdentity (root, label.transform);
				label.gameObject.SetActive (true);
				label.width=cellX;
				label.text=FormatColor(txt,i);
				if(label.height>cellY)
					cellY=label.height;
				label.transform.localPosition=new Vector3(newX,newY-label.height*0.5f-10,0);
				newX+=cellX;
			}
			newY-=cellY;
		}
		//最后一横
		UISprite bottomLine = GameObject.Instantiate(lineObj.gameObject).GetComponent<UISprite>();
		ComUtil.AttachIdentity(root, bottomLine.transform);
		bottomLine.gameObject.SetActive(true);
		bottomLine.width=_w;
		bottomLine.height=2;
		bottomLine.transform.localPosition=new Vector3(0,newY,0);
		int height = Mathf.Abs(newY);
		// Vertical lines start at the left edge and step by cellX, giving Cols+1 borders, each
		// centred half the total height below the top.
		int x = (int)(bottomLine.transform.localPosition.x-bottomLine.width*0.5f);
		//最后一行竖线
		for(int i=0;i<=Cols;i++)
		{
			UISprite line = GameObject.Instantiate(lineObj.gameObject).GetComponent<UISprite>();
			ComUtil.AttachIdentity(root, line.transform);
			line.gameObject.SetActive(true);
			line.width=2;
			line.height=height;
			line.transform.localPosition=new Vector3(x,newY+height*0.5f,0);
			x+=cellX;
		}
	}

	string FormatColor(string t,int i)
	{
		// Only the first row gets colour markup, as a header.
		if(i==0)
			return UIUtil.GetColorBBCodeString(t,"[f5f0b7]");
		return t;
	}

	void FitWidth()
	{
		// A Width of 0 falls back to the widget width, and zero columns give cellX 0 instead of a
		// division by zero.
		if(Width==0)Width = wrap.width;
		_w=Width;
		cellX=Cols>0?_w/Cols:0;
	}
	void UpdateWrapWidget()
	{
		var b = NGUIMath.CalculateRelativeWidgetBounds (transform, string.Empty);
		wrap.width = (int)b.size.x;
		wrap.height = (int)b.size.y;
	}
}
