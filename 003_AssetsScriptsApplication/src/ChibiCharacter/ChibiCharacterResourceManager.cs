/*
 * Keeps a name-keyed pool of effect objects for chibi characters. setupEffectResource stores each
 * prefab by its name and builds one hidden instance of it. RequestEffect then takes a hidden
 * instance of that name, or makes a new one when none is free, and activates it for a character
 * through its ChibiCharacterEffectController. Both dictionaries share the prefab name as key, so a
 * name must pass through setupEffectResource before RequestEffect can serve it.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.ChibiCharacter.Effect;
using UnityEngine;

namespace Assets.Scripts.Application.ChibiCharacter
{
    public class ChibiCharacterResourceManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the constructor, so it points at the most recently constructed manager, and
        /// cleared by Destroy.
        /// </summary>
        private static ChibiCharacterResourceManager instance = null;
        public static ChibiCharacterResourceManager Instance { get { return instance; } }

        /// <summary>
        /// Prefab per name; for a duplicated name the first registered prefab is kept.
        /// </summary>
        private Dictionary<string, GameObject> effectResourceDictionary = new Dictionary<string, GameObject>();
        /// <summary>
        /// All instances made so far per name, whether active or not; an inactive one counts as
        /// free.
        /// </summary>
        private Dictionary<string, List<GameObject>> effectInstanceDictionary = new Dictionary<string, List<GameObject>>();

        public ChibiCharacterResourceManager()
        {
            instance = this;
        }

        private void Destroy()
        {
            instance = null;
        }

        public void setupEffectResource(List<GameObject> effectPrefabList)
        {
            foreach( GameObject effectPrefab in effectPrefabList )
            {
                if( !effectResourceDictionary.ContainsKey(effectPrefab.name) )
                {
                    effectResourceDictionary.Add( effectPrefab.name, effectPrefab );
                }
                
                if( ! effectInstanceDictionary.ContainsKey(effectPrefab.name) )
                {
                    effectInstanceDictionary.Add( effectPrefab.name, new List<GameObject>() );
                }
                List<GameObject> instanceList = effectInstanceDictionary[ effectPrefab.name ];
                // Only an empty list gets a starter instance, so repeat setup calls do not grow
                // the pool.
                if( instanceList.Count == 0 )
                {
                    GameObject gameObject = createEffectInstance(effectPrefab.name);                    
                    instanceList.Add(gameObject);
                }
            }
        }

        public ChibiCharacterEffectController RequestEffect( ChibiCharacterController character, string name )
        {
            if( !effectInstanceDictionary.ContainsKey(name) )
            {
                Debug.LogError("RequestEffect " + name + "not loaded");
                return null;
            }
            
            List<GameObject> instanceList = effectInstanceDictionary[ name ];
            // Reuses the first instance that is inactive; effects hand themselves back simply by
            // being deactivated.
            GameObject effectObject = instanceList.Find( (GameObject obj)=>{ return ! obj.activeSelf; });
            if( effectObject == null )
            {
                effectObject = createEffectInstance(name);
                instanceList.Add( effectObject );
            }
            // createEffectInstance returns null when no prefab is registered under the name.
            if( null != effectObject )
            {
                ChibiCharacterEffectController effectController = effectObject.GetComponent<ChibiCharacterEffectController>();
                effectController.ActiveEffect(character);
                return effectController;
            }
            return null;
        }

        private GameObject createEffectInstance(string name)
        {
            if( !effectResourceDictionary.ContainsKey(name) )
            {
                return null;
            }
            GameObject effectObject = (GameObject)Instantiate(effectResourceDictionary[ name ]);
            // Starts inactive so it sits in the pool as free until RequestEffect activates it.
            effectObject.SetActive(false);
            // Parents under this manager so pooled effects live in its hierarchy.
            effectObject.transform.SetParent(transform);
            // Copies the manager's own tag onto the effect.
            effectObject.tag = tag;
            effectObject.AddComponent<ChibiCharacterEffectController>();
            // Applies the "Chara" layer to the whole hierarchy through setLayer's recursion.
            setLayer( effectObject, LayerMask.NameToLayer("Chara") );
            return effectObject;
        }

        private void setLayer(GameObject go, int layerNo)
        {
            if( null == go ){
                return;
            }
            go.layer = layerNo; //指定したレイヤー番号をセット
 
            //子要素をなめて再帰処理
            foreach( Transform child in go.transform )
            {
                setLayer( child.gameObject, layerNo );
            }
        }
   }
}
