/*
 * Picks a cell's picture from a sprite-sheet texture by writing UVs into a four-vertex mesh, and
 * lays a second mesh over it for the charge mark. A tile is addressed by a pivot: the column comes
 * from the colour and the row from an index, each step 0.1 in UV space, and uvOffset gives the
 * tile's size. Setting uvPivot rewrites the base mesh UVs at once, and the colour property tints
 * all four vertices of both meshes. Awake sets the first UVs, colours and sorting orders.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// セル画像の管理設計
    /// </summary>
    public class CellUVInitializer : MonoBehaviour {

        [SerializeField]
        private MeshFilter meshFilter;

        [SerializeField]
        private MeshRenderer _render;

        public MeshRenderer render {
            get { return _render; }
        }

        [SerializeField]
        private MeshFilter skillmeshFilter;

        [SerializeField]
        private MeshRenderer _skillrender;

        public MeshRenderer skillrender {
            get { return _skillrender; }
        }

        /// <summary>
        /// Bottom-left UV of the current tile; set it through uvPivot so the mesh is updated.
        /// </summary>
        public Vector2 _uvPivot;

        public Vector2 uvPivot {
            get { return _uvPivot; }
            set {
                _uvPivot = value;
                InitializeUV ();
            }
        }

        /// <summary>
        /// Width and height of one tile in UV space, added to the pivot to reach the other corners.
        /// </summary>
        public Vector2 uvOffset;

        /// <summary>
        /// One colour per mesh vertex; the setter keeps all four equal.
        /// </summary>
        Color[] colors = new Color[4] {
            Color.white,
            Color.white,
            Color.white,
            Color.white
        };

        public Color color {
            get {
                return colors [0];
            }
            set {
                for (int i = 0; i < colors.Length; i++) {
                    colors [i] = value;
                }
                // Both meshes get the same tint, so the charge overlay matches the base.
                meshFilter.mesh.colors = colors;
                skillmeshFilter.mesh.colors = colors;
            }
        }

        int defaultSortIndex = -3;

        // Use this for initialization
        void Awake() {
            InitializeUV ();
            meshFilter.mesh.colors = colors;
            skillmeshFilter.mesh.colors = colors;
            _render.sortingOrder = defaultSortIndex;
            // One step above the base, so the charge mesh is drawn on top.
            _skillrender.sortingOrder = defaultSortIndex + 1;
        }

        public void InitializeByCell(CellController cell) {
            // Default cells take the row from their Charge value and Skill cells use row 3; any
            // other type leaves the UVs unchanged.
            switch (cell.behaviourType) {
            case CellController.CellType.Default:
                var behaviour = cell.Behaviour as DefaultCellBehaviour;

                int index = behaviour.Charge;
                InitializeColor (cell.colorType, index);
                break;
            case CellController.CellType.Skill:
                InitializeColor (cell.colorType, 3);
                break;
            }
        }

        public void ShowCharge(bool charged) {
            if (!charged) {
                HideCharge ();
                return;
            }

            Mesh mesh = skillmeshFilter.mesh;
            // The overlay uses the cell's colour column but a fixed row at V 0.2, whatever row the
            // base shows.
            Vector2 spiralUV = new Vector2 (uvPivot.x, 0.2f);

            var spiralUVMap = new List<Vector2> ();
            spiralUVMap.Add (spiralUV);
            spiralUVMap.Add (spiralUV + Vector2.right * uvOffset.x + Vector2.up * uvOffset.y);
            spiralUVMap.Add (spiralUV + Vector2.right * uvOffset.x);
            spiralUVMap.Add (spiralUV + Vector2.up * uvOffset.y);

            mesh.SetUVs (0, spiralUVMap);
            skillmeshFilter.gameObject.SetActive (true);
        }

        public void HideCharge() {
            skillmeshFilter.gameObject.SetActive (false);
        }

        public void InitializeColor(ColorType color, int index) {
            // Example: colour value 2 with index 3 gives pivot (0.2, 0.3), and the setter then
            // rebuilds the UVs.
            uvPivot = Vector2.right * (float)color * 0.1f + Vector2.up * (float)index * 0.1f;
        }

        /// <summary>
        /// meshの頂点uvをインデックスから変更する
        /// 例）
        /// 0, 1
        /// 3, 2
        /// </summary>
        public void InitializeUV() {
            // Reading MeshFilter.mesh gives this object its own mesh instance, so other cells
            // sharing the asset keep their UVs.
            Mesh mesh = meshFilter.mesh;
            var uvmap = new List<Vector2> ();
            // Vertex 0 gets the pivot, 1 the pivot plus both offsets, 2 the U offset only and 3
            // the V offset only; the mesh's vertices must be ordered to match.
            uvmap.Add (uvPivot);
            uvmap.Add (uvPivot + Vector2.right * uvOffset.x + Vector2.up * uvOffset.y);
            uvmap.Add (uvPivot + Vector2.right * uvOffset.x);
            uvmap.Add (uvPivot + Vector2.up * uvOffset.y);
            mesh.SetUVs (0, uvmap);
        }
    }
}
