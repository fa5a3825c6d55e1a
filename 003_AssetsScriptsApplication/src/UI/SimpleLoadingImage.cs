/*
 * Shows a loading icon over an image while a texture loads from an asset bundle, then displays the
 * texture. SetUp stores the cache level, path and file name, creates the icon, hides the RawImage
 * and sends the request; the request callback fills the RawImage, destroys the icon and runs the
 * optional completion action. Destroy uses the same stored values to cancel a pending request and
 * clear the loaded data.
 */
using System;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;
using UnityEngine;
using UnityEngine.UI;
using static Assets.Scripts.Application.AsyncLoading.AsyncLoadingManager;

namespace Assets.Scripts.Application.UI
{
	class SimpleLoadingImage
	{
	    private bool isSetup = false; // フラグ

	    private GameObject loadingIcon = null;
	    private int cacheLevel;
	    private string dataPath;
	    private string inFileName;

		public SimpleLoadingImage()
		{
		}

		public void SetUp(int _cacheLevel, string _dataPath, string _inFileName, GameObject _objectImage, RawImage _rawImage, Vector3 offsetLoadingIcon, Action loadingCompleteAction = null)
	    {
	        // SetUp runs only once until Destroy clears isSetup.
	        if (this.isSetup) {
	            return;
	        }
	        this.isSetup = true;

	        this.cacheLevel = _cacheLevel;
	        this.dataPath = _dataPath;
	        this.inFileName = _inFileName;

	        loadingIcon = LoadingIcon.CreateLoadingIcon(_objectImage.transform, offsetLoadingIcon);
	        loadingIcon.SetActive(true);

	        _objectImage.SetActive(true);
	        _rawImage.enabled = false;

	        // 読み込み
	        SingletonBehaviour<AsyncLoadingManager>.Instance.Request(cacheLevel, Category.AssetBundle, dataPath, inFileName, Option.None, (req) => {
	            // IEnumerator で受け取りたい時はreqにするが、いらないならTexture2Dでいい。
	            var texture2d = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(req.dataPath, req.inDataName);
	            // The load finishes later, so the RawImage may have been destroyed by then;
	            // Unity's null check skips it in that case.
	            if (_rawImage != null) {
	                _rawImage.enabled = true;
	                _rawImage.texture = texture2d;
	            }

	            // ローディング終了
	            loadingIcon.SetActive(false);
	            UnityEngine.Object.Destroy(loadingIcon);
	            loadingIcon = null;

	            if (loadingCompleteAction != null) {
	                loadingCompleteAction();
	            }
	        }, null, false);
	    }

	    public void Destroy()
	    {
	        if (this.isSetup) {
	            // The icon still existing means the callback has not run yet, so the pending
	            // request is cancelled as well.
	            if (loadingIcon != null) { // ロード中の場合
	                loadingIcon.SetActive(false);
	                UnityEngine.Object.Destroy(loadingIcon);
	                loadingIcon = null;

	                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(this.dataPath, this.inFileName, Option.None);
	            }

	            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(this.cacheLevel, this.dataPath, this.inFileName);
	            // Clearing the flag lets SetUp run again on this instance.
	            this.isSetup = false;
	        }
	    }
	}
}
