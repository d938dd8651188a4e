namespace ClipperLib
{
	/// <summary>
	/// Implicit values from 0; ctIntersection is the default clip type.
	/// </summary>
	public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
    public enum PolyType { ptSubject, ptClip };

	//By far the most widely used winding rules for polygon filling are
	//EvenOdd and NonZero (GDI, GDI+, XLib, OpenGL, Cairo, AGG, Quartz, SVG, Gr32)
	//Others rules include Positive, Negative and ABS_GTR_EQ_TWO (only in OpenGL)
	//see http://glprogramming.com/red/chapter11.html
	public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative };
	/// <summary>
	/// This internal Direction is separate from AnimationOrTween.Direction; they share only the
	/// name.
	/// </summary>
	internal enum EdgeSide { esLeft, esRight };
	internal enum Direction { dRightToLeft, dLeftToRight };

} //end ClipperLib namespace
