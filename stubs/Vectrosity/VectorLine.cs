// Stand-in for the Vectrosity line renderer: a VectorLine keeps its points, colour, width and
// texture offset; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous, Discrete, Points }

	public class VectorLine
	{
		static Canvas m_canvas;
		/// <summary>Stand-in only: the lines made and not destroyed.</summary>
		public static readonly List<VectorLine> lines = new List<VectorLine>();

		public string name;
		public List<Vector3> points3;
		public Texture2D texture;
		public float lineWidth;
		public Color color = Color.white;
		public float textureScale = 1f;
		public float textureOffset;
		public bool alignOddWidthToPixels = true;
		public int layer;
		public bool drawnAuto;

		public VectorLine(string name, List<Vector3> points, Texture2D texture, float width, LineType lineType)
		{
			this.name = name; points3 = points; this.texture = texture; lineWidth = width;
			lines.Add(this);
		}

		public void Draw3DAuto() { drawnAuto = true; }

		public static Canvas canvas
		{
			get
			{
				if (m_canvas == null)
				{
					GameObject go = new GameObject("VectorCanvas");
					Object.DontDestroyOnLoad(go);
					m_canvas = go.AddComponent<Canvas>();
				}
				return m_canvas;
			}
		}

		public static void SetCamera3D(Camera camera) { }

		public static void Destroy(ref VectorLine line)
		{
			lines.Remove(line);
			line = null;
		}
	}
}
