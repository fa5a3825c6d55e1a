/*
 * Records an object's starting transform and colors for whichever channels its MeshAnime
 * components animate, and restores them whenever the object is disabled. Awake scans those
 * components, gives each the Image or SpriteRenderer found here, and marks the first component per
 * channel to reapply start values on enable. It also gets the original and working meshes from a
 * MeshModifiManager, and MeshAnime reads them through the mesh field.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Effect
{
	public class MeshAnimeManager : MonoBehaviour
	{

		private MeshModifiManager meshModifiManager;

		public Mesh oriMesh;

		public Mesh mesh;

		public Color oriColor;

		public Image image;
		
		public SpriteRenderer spriteRenderer;

		public bool oriColorFlg;

		private bool pos;
		private bool rot;
		private bool scale;
		private bool color;

		private bool meshFlg;

		public Transform myTransform;

		[HideInInspector] public Vector3 posIni;
		[HideInInspector] public Vector3 rotIni;
		[HideInInspector] public Vector3 scaleIni;

		[HideInInspector] public Color[] rgbIni;

		private MeshAnime[] meshAnimes;
		
		
		[HideInInspector] public bool startFlg;

		// Use this for initialization
		void Awake()
		{
			// Only MeshAnime components on this same object are considered.
			meshAnimes = gameObject.GetComponents<MeshAnime>();

			image = gameObject.GetComponent<Image>();

			if (image == null)
			{
				spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}

			foreach(MeshAnime meshAnime in meshAnimes)
			{
				// Only the first component that animates a channel gets its EnableFlg, so a single
				// component reapplies start values on enable.
				if(!pos)
				{
					pos = meshAnime.pos;

					if(pos)
					{
						meshAnime.posEnableFlg = true;
					}
				}

				if(!rot)
				{
					rot = meshAnime.rot;

					if(rot)
					{
						meshAnime.rotEnableFlg = true;
					}

				}

				if(!scale)
				{
					scale = meshAnime.scale;

					if(scale)
					{
						meshAnime.scaleEnableFlg = true;
					}

				}

				if(!color)
				{
					color = meshAnime.color;

					if(color)
					{
						meshAnime.colorEnableFlg = true;
					}

				}
				// With neither an Image nor a SpriteRenderer, colors go to a mesh.
				if(image == null &&
				   spriteRenderer == null)
				{
					meshFlg = true;
				}

				meshAnime.image = image;
				meshAnime.spriteRenderer = spriteRenderer;

				rot = meshAnime.rot? true : rot;

				scale = meshAnime.scale? true : scale;

				color = meshAnime.color? true : color;

			}

			myTransform = transform;

			// startFlg is serialized, so when it is already true the stored initial values are
			// kept and reapplied instead of being captured again.
			if (startFlg)
			{
				if(color)
				{
					GetMesh();
				}

				ResetStatus();
				return;
			}

				if(pos)
				{
					posIni = myTransform.localPosition;
				}
				
				if(rot)
				{
					rotIni = myTransform.localEulerAngles;
				}
				
				if(scale)
				{
					scaleIni = myTransform.localScale;
				}
				
				if(color)
				{
					if(meshFlg)
					{
						GetMesh();
						
						rgbIni = new Color[oriMesh.vertices.Length];
						
						if(oriMesh.colors.Length == 0)
						{
							rgbIni = Array.ConvertAll<Color,Color>(rgbIni,col => Color.white);
						}else
						{
							rgbIni = Array.ConvertAll<Color,Color>(oriMesh.colors,col => col);
						}
						
					}else{

						// oriColor is captured once; oriColorFlg, also serialized, stops later
						// initialisations from overwriting it.
						if(!oriColorFlg)
						{
							if(image != null)
							{
								oriColor = image.color;
							}else{
								oriColor = spriteRenderer.color;
							}

							oriColorFlg = true;
						}


					
						rgbIni = new Color[1];
						
						rgbIni[0] = oriColor;
					}
				}
			
			
			startFlg = true;
		}

		void GetMesh()
		{
			meshModifiManager = gameObject.GetComponent<MeshModifiManager>();
			if (meshModifiManager == null)
			{
				meshModifiManager = gameObject.AddComponent<MeshModifiManager>();
			}

			oriMesh = meshModifiManager.oriMesh;
			mesh = meshModifiManager.mesh;
		}

		void ResetStatus()
		{
			if(pos)
			{
				myTransform.localPosition = posIni;
			}
			
			if(rot)
			{
				myTransform.localEulerAngles = rotIni;
			}
			
			if(scale)
			{
				myTransform.localScale = scaleIni;
			}
			
			if(color)
			{
				if(meshFlg)
				{
					mesh.colors = rgbIni;
				}else{
					if (image != null)
					{
						image.color = rgbIni[0];
					}else{
						spriteRenderer.color = rgbIni[0];
					}
				}
			}

		}

		void OnDisable()
		{
			// Restores the recorded state, so a deactivated object that is reused starts from its
			// original pose and colors.
			if (startFlg) {
				ResetStatus();
			}
		}
	}
}
