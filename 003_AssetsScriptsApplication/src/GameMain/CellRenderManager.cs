/*
 * Pools the renderer objects shown for cells, treating an object as free when its GameObject is
 * inactive. Each Get method reuses a free object or instantiates a new one and adds it to its
 * pool. RemoveRender parents the object back under this manager and deactivates it, so it can be
 * handed out again. Plain colour pieces, gimmick types per prefab index, and skill cells each have
 * their own pool; empty renders are never pooled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// セル用rendererの管理クラス
    /// </summary>
    public class CellRenderManager : MonoBehaviour {

        /// <summary>
        /// Pool for GetRender(ColorType); every entry comes from defaultRender.
        /// </summary>
        List<GimmickRenderBase> defaultRenderCache = new List<GimmickRenderBase> ();

        /// <summary>
        /// Pools for GetRender(CellType), keyed by type and then by the position of the prefab
        /// among that type's entries in `gimmick`.
        /// </summary>
        Dictionary<CellController.CellType, Dictionary<int, List<GimmickRenderBase>>> typeRenderCache = new Dictionary<CellController.CellType, Dictionary<int, List<GimmickRenderBase>>> ();

        public GimmickRenderBase defaultRender;

        public TypeGimmcikSet[] gimmick;

        public GimmickRenderBase emptyRender;

        public GimmickRenderBase GetEmptyRender() {
            return GameObject.Instantiate (emptyRender);
        }

        public GimmickRenderBase GetRender(ColorType color, int index = 0) {
            GimmickRenderBase res = null;

            // The object, reused or new, is cast to DefaultRender below, so defaultRender must
            // carry that component.
            res = defaultRenderCache.FirstOrDefault (arg => !arg.gameObject.activeSelf);

            if (res == null) {
                res = GameObject.Instantiate (defaultRender);
                defaultRenderCache.Add (res);
            }

            (res as DefaultRender).InitializeRender (color, index);

            // Made active only after InitializeRender has set its sprite and scale.
            res.gameObject.SetActive (true);
            return res;

        }

        public GimmickRenderBase GetRender(CellController.CellType type, int index = 0) {
            GimmickRenderBase res = null;

            // The No type gets a fresh empty render on every call; it goes into no pool, so
            // RemoveRender only hides it.
            if (type == CellController.CellType.No) {
                return GetEmptyRender ();
            }

            // Makes sure both dictionary levels exist before an instance is added below.
            if (typeRenderCache.ContainsKey (type)) {
                if (typeRenderCache [type].ContainsKey (index)) {
                    res = typeRenderCache [type] [index].FirstOrDefault (arg => !arg.gameObject.activeSelf);
                } else {
                    typeRenderCache [type].Add (index, new List<GimmickRenderBase> ());
                }
            } else {
                typeRenderCache.Add (type, new Dictionary<int, List<GimmickRenderBase>> ());
                typeRenderCache [type].Add (index, new List<GimmickRenderBase> ());
            }

            if (res == null) {

                // Example: with three entries of this type, index 2 uses the third; index 3 falls
                // back to defaultRender but is still pooled under this type and index.
                var list = gimmick.Where (arg => arg.type == type).ToArray ();

                if (list.Count () > index) {
                    // New objects are returned without a SetActive call, so they keep the prefab's
                    // own active state.
                    res = GameObject.Instantiate (list [index].obj);
                    typeRenderCache [type] [index].Add (res);
                    return res;
                } else {
                    res = GameObject.Instantiate (defaultRender);
                    typeRenderCache [type] [index].Add (res);
                    return res;
                }
            } else {
                res.gameObject.SetActive (true);
                return res;
            }

        }
        public void RemoveRender(GimmickRenderBase render) {
            // Reparenting under the manager and deactivating is what lets the FirstOrDefault
            // searches hand the object out again.
            render.transform.SetParent (this.transform);
            render.gameObject.SetActive (false);
        }

        List<GimmickRenderBase> skillRenderCache = new List<GimmickRenderBase> (10);

        public GimmickRenderBase skillObject;

        Dictionary<long, GimmickRenderBase> skillCell;

        /// <summary>
        /// Same reuse-or-create rule as GetRender(ColorType), with no sprite setup.
        /// </summary>
        public GimmickRenderBase GetSkillRender() {

            GimmickRenderBase res = null;

            res = skillRenderCache.FirstOrDefault (arg => !arg.gameObject.activeSelf);

            if (res == null) {
                res = GameObject.Instantiate (skillObject);
                skillRenderCache.Add (res);
            }

            res.gameObject.SetActive (true);
            return res;
        }

    }
}
