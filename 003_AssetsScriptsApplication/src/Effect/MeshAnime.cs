/*
 * Animates an object's local position, rotation, scale and color over time. Each channel uses
 * per-axis curves, or a gradient for color, multiplied against a base value captured once. Awake
 * captures the bases and precomputes start and end values; with StartMode None this waits for the
 * first Update inside the play window. Update then advances ThisTime, turns it into curve time and
 * writes the transform and colors. When the window ends, AnimeEndMode holds the end values, loops,
 * or hides or destroys the object or its parent, hiding instead of destroying when a ReuseManager
 * is present. Colors go to a mesh obtained through MeshAnimeManager, or to an Image or
 * SpriteRenderer that the manager assigns.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;

namespace Effect
{
	public class MeshAnime : MonoBehaviour
	{

		[SerializeField]
		private Transform myTransform;

		private Vector3 tempTransformVector;

		[SerializeField]
		private float ThisTime;

		[SerializeField]
		private float GraphTime;

		/// <summary>
		/// Delay in seconds before the animation window opens; it is copied into _StartTime, which
		/// Loop mode may set to zero, and ResetStatus restores it.
		/// </summary>
		public float StartTime;


		[SerializeField]
		private float _StartTime;

		/// <summary>
		/// StartVal and EndVal apply the curve value at 0 or at 1 as the starting pose from Awake
		/// onward; None waits to capture bases until the first frame inside the window and leaves
		/// the object untouched during the delay.
		/// </summary>
		public sMode StartMode;

		public Mode EndMode;

		/// <summary>
		/// Only matters with Loop mode: true repeats the StartTime delay on every cycle, false
		/// drops it after the first pass.
		/// </summary>
		public bool STLoop;


		public bool pos;

		/// <summary>
		/// MeshAnimeManager sets this only on the first component of the object that animates
		/// position, so only that one reapplies Position_0 in OnEnable.
		/// </summary>
		public bool posEnableFlg;

		/// <summary>
		/// When true, the base comes from pos_Val instead of the current local position.
		/// </summary>
		public bool pos_ValInput;

		public Vector3 pos_Val;

		[SerializeField]
		private Vector3 Position;

		[SerializeField]
		private Vector3 Position_0;

		[SerializeField]
		private Vector3 Position_1;

		[Serializable]
		public enum Mode
		{
			None = 0,
			Kill,							// オブジェクト削除
			ParentKill,						// 親オブジェクト削除
			Loop,							// ループ
		}

		public enum sMode
		{
			StartVal,
			EndVal,
			None,
		}



		public bool rot;

		public bool rotEnableFlg;

		public bool rot_ValInput;

		public Vector3 rot_Val;

		[SerializeField]
		private Vector3 Rotate;

		[SerializeField]
		private Vector3 Rotate_0;

		[SerializeField]
		private Vector3 Rotate_1;



		public bool scale;

		public bool scaleEnableFlg;

		public bool sameCurve;

		public bool scale_ValInput;

		public Vector3 scale_Val;

		[SerializeField]
		private Vector3 Scale;

		[SerializeField]
		private Vector3 Scale_0;

		[SerializeField]
		private Vector3 Scale_1;



		[SerializeField]
		private Mesh mesh;

		public bool meshFlg;

		public UnityEngine.UI.Image image;

		public SpriteRenderer spriteRenderer;


		public bool color;

		public bool colorEnableFlg;

		public Gradient gradientColor;

		public MaterialColor ColorType;

		[SerializeField]
		private Color[] RGB;

		/// <summary>
		/// Unmodulated colors captured by ColorSet; each frame's RGB is these multiplied
		/// component-wise by the gradient color.
		/// </summary>
		public Color[] oriRGB;

		[SerializeField]
		private int i;

		/// <summary>
		/// Curve time used for start values: 0 by default, 1 when StartMode is EndVal.
		/// </summary>
		[SerializeField]
		private float sMode_val;

		[SerializeField]
		private bool firstUpdateFlg;


		[FormerlySerializedAs("animation")]
		public bool animationFlg = true;

		[SerializeField]
		private bool setFlg;

		[SerializeField]
		private bool updateFlg;


		public float AnimeTime = 1F;

		[SerializeField]
		private MeshModifiManager meshModifiManager;

		[SerializeField]
		private MeshAnimeManager meshAnimeManager;


		[SerializeField]
		private ReuseManager reuseManager;



		public AnimationCurve PosX = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve PosY = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve PosZ = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve RotX = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve RotY = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve RotZ = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve ScaleX = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve ScaleY = AnimationCurve.Linear(0F, 1F, 1F, 1F);

		public AnimationCurve ScaleZ = AnimationCurve.Linear(0F, 1F, 1F, 1F);



		[Serializable]
		public enum MaterialColor
		{
			VertexColor,				// 頂点カラー
			TintColor,					// TintColor
			Color,
		}





		void Awake()
		{

			ThisTime = 0;

			GraphTime = 0;

			// Working copy of the delay, because Loop mode rewrites it.
			_StartTime = StartTime;

			reuseManager = gameObject.GetComponentInParent<ReuseManager>();

			// Registers the object that the end mode will deactivate, skipping duplicates, so it
			// can be reused rather than destroyed.
			if (reuseManager != null)
			{
				switch(EndMode)
				{
				case Mode.Kill:
					if(!reuseManager.reuseObjects.Contains(gameObject))
					{
						reuseManager.reuseObjects.Add(gameObject);
					}
					break;
				case Mode.ParentKill:
					if(!reuseManager.reuseObjects.Contains(transform.parent.gameObject))
					{
						reuseManager.reuseObjects.Add(transform.parent.gameObject);
					}
					break;
				}
			}


			if (meshAnimeManager == null)
			{
				meshAnimeManager = gameObject.GetComponent<MeshAnimeManager>();

				if (meshAnimeManager == null)
				{
					meshAnimeManager = gameObject.AddComponent<MeshAnimeManager>();
				}
			}

			updateFlg = animationFlg;

			myTransform = gameObject.transform;


			// With None, the bases are captured in Update once the delay has passed, so the pose
			// at that moment is used.
			if (StartMode == sMode.None)
			{
				return;
			}else if (StartMode == sMode.EndVal)
			{
				sMode_val = 1;
			}

			// setFlg is serialized, so it may already be true here; then the stored bases and
			// start and end values are kept instead of being re-read from the current transform.
			if (setFlg)
			{
				mesh = meshAnimeManager.mesh;
				return;
			}

			if (pos)
			{
				PosSet ();
			}

			if (rot)
			{
				RotSet ();
			}

			if (scale)
			{
				ScaleSet ();
			}

			// Color needs a target: a MeshFilter means mesh colors, otherwise an Image or
			// SpriteRenderer is used, and with neither the color channel is switched off.
			if (color)
			{
				if (gameObject.GetComponent<MeshFilter> () == null)
				{
					meshFlg = false;

					if (image == null &&
						spriteRenderer == null)
					{
						color = false;
					}

				}
				else
				{
					meshFlg = true;

					mesh = meshAnimeManager.mesh;
				}

				if (color)
				{
					ColorSet ();
				}
			}



			setFlg = true;

		}


		// Update is called once per frame
		void Update()
		{
			if (!updateFlg)
			{
				return;
			}

					ThisTime += Time.deltaTime;

				// Normalized progress: with _StartTime 0.5 and AnimeTime 2, a ThisTime of 1.5
				// gives a GraphTime of 0.5.
				GraphTime = (ThisTime - _StartTime) / AnimeTime;

				if (ThisTime < AnimeTime +_StartTime)
				{
					if (ThisTime >= _StartTime)
					{
						// Runs once per play; only ResetStatus clears firstUpdateFlg, so later
						// loop cycles do not capture the bases again.
						if (!firstUpdateFlg)
						{
							if (StartMode == sMode.None)
							{
								if(pos)
								{
									PosSet();
								}

								if(rot)
								{
									RotSet();
								}

								if(scale)
								{
									ScaleSet();
								}

								if(color)
								{
									meshFlg = gameObject.GetComponent<MeshFilter> () != null;

									if (meshFlg)
									{
										mesh = meshAnimeManager.mesh;
									}

									ColorSet();
								}

								setFlg = true;
							}
						}
						firstUpdateFlg = true;

					if(pos)
					{
						// Each axis is its curve value times the base; the default flat curve of 1
						// leaves the base unchanged.
						tempTransformVector.x = PosX.Evaluate(GraphTime) * Position.x;
						tempTransformVector.y = PosY.Evaluate(GraphTime) * Position.y;
						tempTransformVector.z = PosZ.Evaluate(GraphTime) * Position.z;
						myTransform.localPosition = tempTransformVector;
					}

					if(rot)
					{
						myTransform.localRotation = Quaternion.Euler(RotX.Evaluate(GraphTime) * Rotate.x, RotY.Evaluate(GraphTime) * Rotate.y, RotZ.Evaluate(GraphTime) * Rotate.z);
					}

					if(scale)
					{
						tempTransformVector.x = ScaleX.Evaluate(GraphTime) * Scale.x;
						tempTransformVector.y = ScaleY.Evaluate(GraphTime) * Scale.y;
						tempTransformVector.z = ScaleZ.Evaluate(GraphTime) * Scale.z;
						myTransform.localScale = tempTransformVector;
					}

					if(color)
					{
						RGB = Array.ConvertAll<Color,Color>(oriRGB,col => col * gradientColor.Evaluate(GraphTime));

						SetColor();
					}
					}
			else
			{
				// Reached only while ThisTime is still below _StartTime: the start pose is held
				// every frame, and with StartMode None nothing is written.
				if(StartMode != sMode.None)
				{
					if(pos)
					{
						myTransform.localPosition = Position_0;
					}

					if(rot)
					{
						myTransform.localEulerAngles = Rotate_0;
					}

					if(scale)
					{
						myTransform.localScale = Scale_0;
					}

					if(color)
					{
						RGB = Array.ConvertAll<Color,Color>(oriRGB,col => col * gradientColor.Evaluate(sMode_val));
						
						SetColor();
					}
				}
			}
				}


				// On the frame ThisTime reaches the end, the branch above is skipped, so only the
				// end mode writes values.
				if (ThisTime >= AnimeTime +_StartTime)
				{
					AnimeEndMode();
				}

		}


		void AnimeEndMode()
		{
			switch(EndMode)
			{
				// Snaps to the precomputed end values and stops Update, after which IsActive
				// returns false.
				case Mode.None:
					if(pos)
					{
						myTransform.localPosition = Position_1;
					}

					if(rot)
					{
						myTransform.localEulerAngles = Rotate_1;
					}

					if(scale)
					{
						myTransform.localScale = Scale_1;
					}

					if(color)
					{
						RGB = Array.ConvertAll<Color,Color>(oriRGB,col => col * gradientColor.Evaluate(1f));
						
						SetColor();
					}

					updateFlg = false;
					break;

				// With a ReuseManager the object is only deactivated, which triggers OnDisable and
				// ResetStatus so it can be played again.
				case Mode.Kill:
					if(reuseManager != null)
					{
						gameObject.SetActive(false);
					}else
					{
						Destroy(transform.gameObject);
					}
					break;
				case Mode.ParentKill:
					if(reuseManager != null)
					{
						myTransform.parent.gameObject.SetActive(false);
					}else
					{
						Destroy(myTransform.parent.gameObject);
					}

					break;
				case Mode.Loop:
					// Example with StartTime 0.5, AnimeTime 2 and ThisTime 2.52: without STLoop,
					// ThisTime becomes 2.02, then 2.02 % 2 = 0.02 with no further delay; with
					// STLoop, 2.52 % 2.5 = 0.02 and the 0.5 s delay repeats.
					if (!STLoop)
				{
					ThisTime -=  _StartTime;

					_StartTime = 0f;
				}

					ThisTime = ThisTime % (AnimeTime + _StartTime);
						break;
			}
		}


	
		/// <summary>
		/// Captures the base and precomputes the start and end positions; with StartVal and a curve
		/// rising from 0 to 1, Position_0 is zero and Position_1 equals the base.
		/// </summary>
		void PosSet()
		{
			if (pos_ValInput)
			{
				Position = pos_Val;
			}else
			{
				Position = myTransform.localPosition;
			}

			Position_0.x = PosX.Evaluate(sMode_val) * Position.x;
			Position_0.y = PosY.Evaluate(sMode_val) * Position.y;
			Position_0.z = PosZ.Evaluate(sMode_val) * Position.z;

			Position_1.x = PosX.Evaluate(1) * Position.x;
			Position_1.y = PosY.Evaluate(1) * Position.y;
			Position_1.z = PosZ.Evaluate(1) * Position.z;

			if (StartMode != sMode.None)
			{
				myTransform.localPosition = Position_0;
			}
		}

		void RotSet()
		{

			if (rot_ValInput)
			{
				Rotate = rot_Val;
			}else
			{
				Rotate = myTransform.localEulerAngles;
			}

			Rotate_0.x = RotX.Evaluate(sMode_val) * Rotate.x;
			Rotate_0.y = RotY.Evaluate(sMode_val) * Rotate.y;
			Rotate_0.z = RotZ.Evaluate(sMode_val) * Rotate.z;
			
			Rotate_1.x = RotX.Evaluate(1) * Rotate.x;
			Rotate_1.y = RotY.Evaluate(1) * Rotate.y;
			Rotate_1.z = RotZ.Evaluate(1) * Rotate.z;
			
			if (StartMode != sMode.None)
			{
				myTransform.localEulerAngles = Rotate_0;
			}


		}

		void ScaleSet()
		{

			if (scale_ValInput)
			{
				Scale = scale_Val;
			}else
			{
				Scale = myTransform.localScale;
			}

			if (sameCurve)
			{
				// AnimationCurve is a reference type, so all three axes now share one curve
				// object, and an edit to any of them affects all.
				ScaleZ = ScaleY = ScaleX;
			}

			Scale_0.x = ScaleX.Evaluate(sMode_val) * Scale.x;
			Scale_0.y = ScaleY.Evaluate(sMode_val) * Scale.y;
			Scale_0.z = ScaleZ.Evaluate(sMode_val) * Scale.z;

			Scale_1.x = ScaleX.Evaluate(1) * Scale.x;
			Scale_1.y = ScaleY.Evaluate(1) * Scale.y;
			Scale_1.z = ScaleZ.Evaluate(1) * Scale.z;

			if (StartMode != sMode.None)
			{
				myTransform.localScale = Scale_0;
			}
		}

		
		void ColorSet()
		{
			if (!meshFlg)
			{
				// Non-mesh targets use a single color; both fields point at the same array until
				// RGB is replaced.
				oriRGB = RGB = new Color[1];
				
				oriRGB[0] = (image != null) ? image.color : spriteRenderer.color;

				return;
			}

			// The white fill has one entry per vertex of the manager's original mesh; when the
			// working mesh has colors, its array and length are used instead.
			oriRGB = new Color[meshAnimeManager.oriMesh.vertices.Length];

			if (mesh.colors.Length == 0)
			{
				oriRGB = Array.ConvertAll<Color,Color>(oriRGB,col => Color.white);
			}else
			{
				oriRGB = Array.ConvertAll<Color,Color>(mesh.colors,col => col);
			}

			RGB = Array.ConvertAll<Color,Color>(oriRGB,col => col * gradientColor.Evaluate(sMode_val));

			SetColor();
		}

		/// <summary>
		/// Writes the whole RGB array to the mesh, or its first entry to the Image if present,
		/// otherwise to the SpriteRenderer.
		/// </summary>
		void SetColor()
		{
			if (meshFlg)
			{
				mesh.colors = RGB;
			}
			else
			{
				if (image != null)
				{
					image.color = RGB[0];
				}else
				{
					spriteRenderer.color = RGB[0];
				}
			}
		}

		/// <summary>
		/// Reapplies start values on re-activation, but only once setup has run, and only for the
		/// channels MeshAnimeManager assigned to this component.
		/// </summary>
		void OnEnable()
		{

			if (meshAnimeManager == null) {
				return;
			}

			if (!setFlg) {
				return;
			}

				if(posEnableFlg)
			{
				myTransform.localPosition = Position_0;
			}

			if(rotEnableFlg)
			{
						myTransform.localEulerAngles = Rotate_0;
				}

			if(scaleEnableFlg)
			{
				myTransform.localScale = Scale_0;
			}
			if(colorEnableFlg)
			{
				RGB = Array.ConvertAll<Color,Color>(oriRGB,col => col * gradientColor.Evaluate(sMode_val));
				
				SetColor ();
			}
		}

		void OnDisable()
		{
			// Resets timing only; MeshAnimeManager's own OnDisable restores the transform and
			// colors.
			ResetStatus();
		}

		public void ResetStatus()
		{
			_StartTime = StartTime;
			
			updateFlg = animationFlg;
			
			ThisTime = 0;

			firstUpdateFlg = false;
		}

		/// <summary>
		/// False once EndMode None has finished, or from the start when animationFlg is false.
		/// </summary>
		public bool IsActive()
		{
			return updateFlg;
		}

	}
}
