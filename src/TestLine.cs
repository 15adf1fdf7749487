/*
 * Draws an animated, textured 3D line between two scene objects with Vectrosity, on a canvas tied
 * to the NGUI camera for this object's layer. Start must run first: it sets up the shared
 * VectorLine camera and canvas, builds the line and hands it to automatic 3D drawing. Update then
 * scrolls the texture every frame and replaces the line's two points only when an endpoint reports
 * a change.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;


public class TestLine : MonoBehaviour {
	public List<Vector3> points;
	public GameObject sourceGO;
	public GameObject targetGO;
	public Camera unityCamera;

	public Texture2D lineTexture;
	public Color lineColor = Color.red;
	Color _setColor = Color.white;

	Vector3 sourcePosition;
	Vector3 targetPosition;

	VectorLine myLine;
	Vector3[] curvePoints = new Vector3[4];


	void Start() {
		Camera camera = NGUITools.FindCameraForLayer(gameObject.layer);
		VectorLine.SetCamera3D (camera);
		VectorLine.canvas.renderMode = RenderMode.WorldSpace;
		VectorLine.canvas.transform.position = Vector3.zero;
		// The canvas scale factor is copied from the x scale of the nearest UIRoot ancestor.
		VectorLine.canvas.scaleFactor = NGUITools.FindInParents<UIRoot>(gameObject).gameObject.transform.localScale.x;

		// Without both endpoints no line is built. Update repeats the same check before it touches
		// myLine.
		if (sourceGO == null | targetGO == null) {
			Debug.LogError ("Set your source and target GOs.");
			return;
		}

		points = new List<Vector3>() { Vector3.zero, Vector3.one, };
			
		// The line starts with no points (an empty list with capacity 10). Draw3DAuto keeps
		// redrawing it, so Update only has to swap in points3.
		myLine = new VectorLine("Selection", new List<Vector3>(10), lineTexture, 15.0f, LineType.Continuous);
		myLine.textureScale = 1.0f;
		myLine.layer = 10;
		myLine.alignOddWidthToPixels = false;
		myLine.Draw3DAuto();

	}

	void Update() {
		
		if (sourceGO == null | targetGO == null) 
			return;

		// C# % keeps the sign of the dividend. At Time.time 1.3 this gives -(2.6)%1 = -0.6, so the
		// offset sweeps from 0 toward -1 and repeats every half second.
		myLine.textureOffset = -(Time.time*2)%1;
		
		if (sourceGO.transform.localPosition != sourcePosition | targetGO.transform.localPosition != targetPosition) { 
			sourcePosition = sourceGO.transform.position;
			targetPosition = targetGO.transform.position;

			Vector3 startPoint = new Vector3(sourcePosition.x, sourcePosition.y, sourcePosition.z);
			Vector3 endPoint = new Vector3(targetPosition.x, targetPosition.y, targetPosition.z);

			points = new List<Vector3>() { startPoint, endPoint, };

			myLine.points3 = points;
		}


	}
}
