/*
 * Scrolls a gradient across a mesh: each vertex gets a color offset from its position along one
 * axis, and the gradient advances over time in an endless loop. Awake maps vertex positions to
 * offsets between 0 and range; each Update moves the shared time forward and rewrites every vertex
 * color.
 */
using UnityEngine;
using System;

namespace Effect
{
	public class MeshColorGradient : MonoBehaviour
	{
		private float thisTime;

		private float graphTime;

		private float min = float.MaxValue;
		private float max = float.MinValue;


		private Mesh mesh;

		private Color[] rgb;

		public float startTime;

		public float animeTime = 1f;

		[SerializeField] [Range(0f, 1f)] public float range = 0.3f;

		private float[] posVal;

		private float magnification;

		public Axis axisType;

		public Gradient gradientColor;

		private MeshModifiManager meshModifiManager;

		// Use this for initialization
		void Awake()
		{
			// startTime is an offset into the cycle, not a delay; the first colors set in Awake
			// still use graphTime 0.
			thisTime = startTime;

			graphTime = 0;

			GetMesh();

			rgb = new Color[mesh.vertices.Length];

			posVal = new float[mesh.vertices.Length];

			switch (axisType)
			{
				case Axis.X:
					foreach (var point in mesh.vertices)
					{
						min = (min < point.x) ? min : point.x;

						max = (max > point.x) ? max : point.x;
					}

					magnification = max - min;

					// A mesh that is flat along the axis would cause a division by zero, so the
					// component disables itself instead.
					if (Mathf.Approximately(magnification, 0f))
					{
						enabled = false;
						return;
					}

					// Example: x running from -2 to 2 with range 0.3 gives 0.075, so a vertex at x
					// 0 gets the offset 0.15.
					magnification = range / magnification;

					posVal = Array.ConvertAll(mesh.vertices, axis => (axis.x - min) * magnification);

					break;
				case Axis.Y:
					foreach (var point in mesh.vertices)
					{
						min = (min < point.y) ? min : point.y;

						max = (max > point.y) ? max : point.y;
					}

					magnification = max - min;

					if (Mathf.Approximately(magnification, 0f))
					{
						enabled = false;
						return;
					}

					magnification = range / magnification;

					posVal = Array.ConvertAll(mesh.vertices, axis => (axis.y - min) * magnification);
					break;
				case Axis.Z:
					foreach (var point in mesh.vertices)
					{
						min = (min < point.z) ? min : point.z;

						max = (max > point.z) ? max : point.z;
					}

					magnification = max - min;

					if (Mathf.Approximately(magnification, 0f))
					{
						enabled = false;
						return;
					}

					magnification = range / magnification;

					posVal = Array.ConvertAll(mesh.vertices, axis => (axis.z - min) * magnification);
					break;
			}

			SetColor();
		}

		// Update is called once per frame
		void Update()
		{
			thisTime += Time.deltaTime;

			graphTime = thisTime / animeTime;




			SetColor();

			if (thisTime >= animeTime)
			{
				// Wraps the clock: with animeTime 1, a value of 1.02 becomes 0.02.
				thisTime = thisTime % animeTime;
			}

		}

		void SetColor()
		{

			// Sums of 1 or more are wrapped by subtracting 1 once, so a vertex with offset 0.15 at
			// graphTime 0.9 samples the gradient at 0.05.
			rgb = Array.ConvertAll(posVal, axis => gradientColor.Evaluate(((graphTime + axis) < 1) ? (graphTime + axis) : (graphTime + axis - 1)));


			mesh.colors = rgb;
		}

		void GetMesh()
		{
			meshModifiManager = gameObject.GetComponent<MeshModifiManager>();

			if (meshModifiManager == null)
			{
				meshModifiManager = gameObject.AddComponent<MeshModifiManager>();
			}

			mesh = meshModifiManager.mesh;
		}

		public enum Axis
		{ //ディレクションタイプ列挙
			X,
			Y,
			Z,
		}

	}
}
