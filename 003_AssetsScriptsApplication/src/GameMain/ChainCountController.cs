/*
 * Pops up a chain-count label at a given position, reusing an inactive pooled label or
 * instantiating one from the prefab. A DOTween sequence moves it up and to the right, waits, and
 * then hides it, and hiding it is what frees it for the next call.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class ChainCountController : MonoBehaviour
    {
        [SerializeField]
        private GameObject countObjectPrefab;

        [SerializeField]
        private float yOffset = 10f;

        [SerializeField]
        private float xOffset = 10f;

        [SerializeField]
        private float duration = 0.3f;

        [SerializeField]
        private float wait = 0.5f;

        private List<Text> objectList = new List<Text>();

        public void ShowCount(int count, Vector3 position)
        {
            // A pooled label counts as free only while its object is inactive, which the
            // sequence's final callback restores.
            var cache = objectList.FirstOrDefault(arg => !arg.gameObject.activeInHierarchy);
            if (cache == null)
            {
                var obj = Instantiate(this.countObjectPrefab);
                obj.transform.SetParent(this.transform);
                obj.transform.localScale = Vector3.one;
                cache = obj.GetComponentInChildren<Text>();
                this.objectList.Add(cache);   
            }
            cache.text = count.ToString();
            cache.transform.localScale = Vector3.one;
            // Single-digit counts are drawn smaller: a count of 7 gets scale 0.8, while 12 keeps
            // scale 1.
            if (count < 10)
            {
                cache.transform.localScale = Vector3.one * 0.8f;
            }
            // The Text sits under the prefab root, so its parent is the object that is positioned,
            // tweened and toggled.
            cache.transform.parent.gameObject.SetActive(true);
            cache.transform.parent.position = position;
            DG.Tweening.Sequence seq = DOTween.Sequence();
            seq.Append(cache.transform.parent.DOMove(position + Vector3.up * this.yOffset + Vector3.right * xOffset, duration));
            seq.AppendInterval(this.wait);
            seq.AppendCallback(() => cache.transform.parent.gameObject.SetActive(false));
        }
    }
}
