/*
 * Clones the loading icon held by MenuResourceManager under a parent, and spins any object
 * carrying this component about its local z axis. CreateLoadingIcon logs and returns null when the
 * manager or its icon is missing.
 */
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu
{
    public class LoadingIcon : MonoBehaviour
    {
        /// <summary>
        /// Spin rate in degrees per second; a negative value turns the other way.
        /// </summary>
        [SerializeField]
        private float rotataSpd;


        //////////////////////////////////////////////
        #region static functions

        /// <summary>
        /// LoadingIcon 생성 함수.
        /// 생성 실패 시 null
        /// </summary>
        public static GameObject CreateLoadingIcon(Transform parent, Vector3 posOffset)
        {

            if (MenuResourceManager.Instance == null)
            {
                Debug.LogError("CreateLoadingIcon MenuResourceManager is noting");
                return null;
            }

            if (MenuResourceManager.Instance.loadingIconOrg == null)
            {
                Debug.LogWarning("CreateLoadingIcon MenuResourceManager is not have Icon");
                return null;
            }

            GameObject loadingCircle = GameObject.Instantiate(MenuResourceManager.Instance.loadingIconOrg);
            loadingCircle.transform.SetParent(parent, true);
            // SetParent kept the world pose, but these local values override it, so the clone sits
            // at posOffset with no rotation and unit scale.
            loadingCircle.transform.localPosition = posOffset;
            loadingCircle.transform.localEulerAngles = Vector3.zero;
            loadingCircle.transform.localScale = Vector3.one;
            loadingCircle.SetActive(true);

            return loadingCircle;
        }


        //////////////////////////////////////////////
        #endregion

        //////////////////////////////////////////////
        #region MonoBehaviour functions
        void Awake()
        {

        }

        void Update()
        {
            Vector3 rot = base.gameObject.transform.localEulerAngles;
            // Repeat wraps the angle into 0 to 360, e.g. 350 plus 20 becomes 10.
            rot.z = Mathf.Repeat(rot.z + rotataSpd * Time.deltaTime, 360.0f);
            base.gameObject.transform.localEulerAngles = rot;
        }

        //////////////////////////////////////////////
        #endregion
    }
}
