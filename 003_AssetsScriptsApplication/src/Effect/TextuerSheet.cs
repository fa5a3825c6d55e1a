/*
 * Plays a sprite-sheet animation by remapping a mesh's UVs onto one cell of a grid of pos.x
 * columns by pos.y rows. Start works out the cell size, takes the mesh from a MeshModifiManager
 * (adding one if absent) and shows the first frame. Update waits out startTime, then turns elapsed
 * time into a frame number through frameOverTime. When animeTime is exceeded it loops, stops or
 * removes the object. OnDisable resets the timers so a pooled object starts over when re-enabled.
 */
using System;
using UnityEngine;

namespace Effect
{
    public class TextuerSheet : MonoBehaviour
    {

        /// <summary>
        /// What happens once elapsed time passes animeTime: Loop wraps the time, Stop freezes the
        /// current frame, Kill deactivates or destroys the object.
        /// </summary>
        public enum Mode
        {
            Loop,
            Stop,
            Kill
        }

        public bool anime = true;

        /// <summary>
        /// Sheet grid size: x is the column count and y is the row count.
        /// </summary>
        public Vector2 pos = new Vector2(1f, 1f);

        public float animeTime = 1f;

        public float startTime = 0f;
        /// <summary>
        /// Maps normalized time (0 to 1) to a fraction of the total frame count.
        /// </summary>
        public AnimationCurve frameOverTime = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

        /// <summary>
        /// Seconds elapsed since the start delay ran out.
        /// </summary>
        private float ThisTime = 0f;

        private float GraphTime = 0f;

        /// <summary>
        /// Remaining start delay, counted down in Update and restored from startTime in OnDisable.
        /// </summary>
        private float sTime;

        private int pos_xy;
        private float sheet_x;
        private float sheet_y;

        private Vector2[] uvs_temp;
        private Vector2[] uvs;
        private Mesh mesh;
        private int t = 0;
        private int tTemp;
        private int x = 0;
        private int y = 0;
        private int ThisFrame = 0;
        private bool stopFlg;

        public Mode EndMode;
        public int sheetFrame = 0;
        private ReuseManager reuseManager;


        private void Start()
        {
            // In Kill mode the object registers once with the nearest parent ReuseManager, so at
            // the end it is deactivated for reuse rather than destroyed.
            if (EndMode == Mode.Kill)
            {
                reuseManager = gameObject.GetComponentInParent<ReuseManager>();

                if (reuseManager != null)
                {
                    if (!reuseManager.reuseObjects.Contains(gameObject))
                    {
                        reuseManager.reuseObjects.Add(gameObject);
                    }
                }
            }
            sTime = startTime;

            // Example: pos (4, 2) gives 8 frames and cells 0.25 wide and 0.5 high.
            pos_xy = (int)(pos.x * pos.y);
            sheet_x = 1f/pos.x;
            sheet_y = 1f/pos.y;

            y = (int)pos.y - 1;

            var mmm = gameObject.GetComponent<MeshModifiManager>();

            if (mmm == null)
            {
                mmm = gameObject.AddComponent<MeshModifiManager>();
            }
            mesh = mmm.mesh;
            // uvs_temp keeps the original UVs, and every remap starts from them, so cell offsets
            // never accumulate.
            uvs_temp = mesh.uv;
            uvs = mesh.uv;


            ThisFrame = (int)(pos_xy * frameOverTime.Evaluate(0));

	        if (!anime)
	        {
                // sheetFrame is counted from 1 and shows a fixed cell when animation is off.
                ThisFrame = sheetFrame-1;
	        }

            // Frames run left to right from the top row, and UV y grows upward. With pos (4, 2),
            // frame 5 gives x = 1 and y = 2 - 1 - 1 = 0, the bottom row.
            x = ThisFrame % (int)pos.x;
            y = (int)pos.y - 1 - ThisFrame / (int)pos.x;

            // Scales each original UV into one cell, then offsets it to column x and row y.
            uvs = Array.ConvertAll(uvs_temp, uv => new Vector2(uv.x * sheet_x + sheet_x * x, uv.y * sheet_y + sheet_y * y));
            mesh.uv = uvs;

        }

        // Update is called once per frame
        void Update()
        {
	        if(!anime||stopFlg)
	        {
		        return;
	        }

            if (sTime <= 0f)
	        {
                ThisTime += Time.deltaTime;
		        GraphTime = ThisTime/animeTime;


                // The mesh is rewritten only when the frame changes or time runs out.
                if (ThisFrame != (int)(pos_xy * frameOverTime.Evaluate(GraphTime))||(ThisTime > animeTime))
		        {
                    ThisFrame = (int)(pos_xy * frameOverTime.Evaluate(GraphTime));
                    if (ThisTime > animeTime)
                    {
                        AnimeEndMode();

                    }
                    else
                    {
                        x = ThisFrame % (int)pos.x;
                        y = (int)pos.y - 1 - ThisFrame / (int)pos.x;

                        uvs = Array.ConvertAll(uvs_temp, uv => new Vector2(uv.x * sheet_x + sheet_x * x, uv.y * sheet_y + sheet_y * y));
                        mesh.uv = uvs;
                    }
		        }
	        }
	        else
	        {
                sTime -= Time.deltaTime;
	        }
 
        }

        private void AnimeEndMode()
        {
	        switch(EndMode)
	        {
		        case Mode.Loop:
                    // The modulo keeps the overshoot: 1.1 s with animeTime 1 restarts at 0.1 s.
                    ThisTime = ThisTime % animeTime;
		        break;
		        case Mode.Stop:
                stopFlg = true;
		        break;
		        case Mode.Kill:
                    //スタック用に使い終わったらSetActiveFalse
                    if (reuseManager != null)
                    {
                        // Deactivating runs OnDisable, which resets the timers for the next use.
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        Destroy(gameObject);
                    }

		        break;

	        }
        }

       

        private void OnDisable()
        {
            stopFlg = false;
            ThisTime = 0f;
            sTime = startTime;
        }
    }


}
