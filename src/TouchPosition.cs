using UnityEngine;


//Used for determining ray direction
public enum TouchPosition {
	/// <summary>
	/// Unity serializes enum fields as integers, so add new members at the end.
	/// </summary>
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleRight2,
	MiddleRight,
	BottomLeft,
	BottomRight
}
