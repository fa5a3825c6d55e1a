/*
 * Updates a download progress panel: a per-file bar and a total bar, each with percent text,
 * completed and total counts, a five-step speed gauge, and a downloading or connecting label. Each
 * setter writes straight to its UI element, and the class stores no state of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common{
public class LoadingBarGroupController : ControllerBase{
	public enum DispMode{
		Downloading,
		Connecting,
	};

	[SerializeField]
	private GameObject objectBase;
	[SerializeField]
	private GameObject objectProgressGroup;
	[SerializeField]
	private Slider     sliderProgressBar;
	[SerializeField]
	private Text       textProgressPercent;
	[SerializeField]
	private GameObject objectTotalProgressGroup;
	[SerializeField]
	private Slider     sliderTotalProgressBar;
	[SerializeField]
	private Text       textTotalProgressPercent;
	[SerializeField]
	private Text       textCompleteNum;
	[SerializeField]
	private Text       textTotalNum;
	[SerializeField]
	private GameObject objectCommunicationSpeedGroup;
	[SerializeField]
	private GameObject objectGage1;
	[SerializeField]
	private GameObject objectGage2;
	[SerializeField]
	private GameObject objectGage3;
	[SerializeField]
	private GameObject objectGage4;
	[SerializeField]
	private GameObject objectGage5;
	[SerializeField]
	private GameObject objectFontDownloading;
	[SerializeField]
	private GameObject objectFontConnecting;

	public void SetSingleRatio(float ratio){
		// 専用プログレスバー
		sliderProgressBar.value = ratio;
		// The ratio is expected from 0 to 1. The "00.00" format keeps at least two integer digits,
		// so 0.05 shows as 05.00 and 1 shows as 100.00.
		float percent = ratio * 100.0f;
		textProgressPercent.text = percent.ToString("00.00");
	}

	public void SetTotalRatio(float ratio){
		// 複数件表示用プログレスバー
		sliderTotalProgressBar.value = ratio;
		float percent = ratio * 100.0f;
		textTotalProgressPercent.text = percent.ToString("00.00");
	}

	public void SetTotalDLNum(int num){
		textTotalNum.text = num.ToString();
	}

	public void SetCompleteNum(int num){
		textCompleteNum.text = num.ToString();
	}

	public void EnableCommunicationSpeed(bool isEnable){
		objectCommunicationSpeedGroup.SetActive(isEnable);
	}

	public void SetCommunicationSpeed(int speed){
		// Lights gauges 1 through speed. For example, 3 turns on the first three and turns off the
		// last two; 0 or less clears all of them, and anything above 5 fills all of them.
		objectGage1.SetActive(speed >= 1);
		objectGage2.SetActive(speed >= 2);
		objectGage3.SetActive(speed >= 3);
		objectGage4.SetActive(speed >= 4);
		objectGage5.SetActive(speed >= 5);
	}

	public void SetDispMode(LoadingBarGroupController.DispMode mode){
		// Exactly one of the two labels is active for either mode.
		objectFontDownloading.SetActive(mode == LoadingBarGroupController.DispMode.Downloading);
		objectFontConnecting.SetActive(mode == LoadingBarGroupController.DispMode.Connecting);
	}
}
}
