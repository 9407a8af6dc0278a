// Stand-in for the Unity 4 engine: the immediate-mode GUI with no drawing. GUI.Button returns true when
// a click lands in its rect (once per click); what the last repaint pass drew is kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static bool clickPass, clicked;
		static List<string> pass = new List<string>();

		/// <summary>What the last repaint pass drew, one line each, rects as fractions of the screen.</summary>
		public static List<string> drawn { get; private set; } = new List<string>();

		internal static void BeginPass(bool click)
		{
			clickPass = click;
			clicked = false;
			matrix = Matrix4x4.identity;
			pass = new List<string>();
		}

		internal static void EndPass()
		{
			if (!clickPass)
				drawn = pass;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button " + style.name, position);
			Vector3 mouse = Input.mousePosition;
			if (clickPass && !clicked && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y)))
			{
				clicked = true;
				return true;
			}
			return false;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("Texture " + (image == null ? "(none)" : image.name), position);
		}

		static void Draw(string what, Rect r)
		{
			string line = string.Format("{0} at {1:0.###} {2:0.###} size {3:0.###} {4:0.###}", what, r.x / Screen.width, r.y / Screen.height, r.width / Screen.width, r.height / Screen.height);
			if (matrix.angle != 0)
				line += string.Format(" turned {0:0.#}", matrix.angle);
			pass.Add(line);
		}
	}

	public static class GUIUtility
	{
		/// <summary>Turns what is drawn next by angle degrees, clockwise, about pivot (GUI pixels).</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			double a = angle * System.Math.PI / 180;
			float c = (float)System.Math.Cos(a), s = (float)System.Math.Sin(a);
			Matrix4x4 turn = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c, m03 = pivot.x - c * pivot.x + s * pivot.y, m13 = pivot.y - s * pivot.x - c * pivot.y };
			GUI.matrix = turn * GUI.matrix;
		}
	}

	/// <summary>A screen-space button texture: centred on transform.position, sized by transform.localScale, both in fractions of the screen.</summary>
	public class GUITexture : Behaviour
	{
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height).Contains(screenPosition);
		}
	}
}
