/*
 * Pause menu view that forwards resume, settings, level and rank actions to its presenter and
 * opens or closes the quit, restart and settings sub-panels locally. Dropdown changes for camera
 * and control mode are sent on as events carrying the selected index, and UpdatePauseInfo fills in
 * the run statistics.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseView : ViewMono
{
	public Dropdown dropCamera;
	public Dropdown dropControl;
	protected override void Awake ()
	{
		base.Awake ();

		// Assigning a new DropdownEvent replaces any listeners already on the dropdown, leaving
		// only this forwarder.
		Dropdown.DropdownEvent eventCamera = new Dropdown.DropdownEvent ();
		dropCamera.onValueChanged = eventCamera;
		eventCamera.AddListener (DropCameraChange);

		Dropdown.DropdownEvent eventControl = new Dropdown.DropdownEvent ();
		dropControl.onValueChanged = eventControl;
		eventControl.AddListener (DropControlChange);

		gameObject.AddComponent<PauseViewPresenter> ();
	}

	protected override bool HandButton (GameObject btn)
	{
		if (base.HandButton (btn))
		{
			return true;
		}

		switch (btn.name)
		{
		case "btnResume":
			OnSendMessage (ViewEvent.Resume);
			break;
		case "btnShowQuit":
			ShowQuit ();
			break;
		case "btnShowRestart":
			ShowRestart ();
			break;
		case "btnShowSet":
			ShowSet ();
			break;
		case "btnNoQuit":
			BtnNoQuit ();
			break;

		// Both confirmations send LoadScene; the flag is true for quit and false for restart.
		case "btnYesQuit":
			OnSendMessage (ViewEvent.LoadScene,true);
			break;
		case "btnYesRestart":
			OnSendMessage (ViewEvent.LoadScene,false);
			break;
		case "btnNoRestart":
			BtnNoRestart ();
			break;
		case "btnMirrors":
			OnSendMessage (ViewEvent.Mirrors);
			break;
		case "btnSound":
			OnSendMessage (ViewEvent.Sound);
			break;
		case "btnCloseSet":
			BtnCloseSet ();
			break;
		case "btnTG":
			OnSendMessage (ViewEvent.Game1);
			break;
		case "btnLevel":
			OnSendMessage (ViewEvent.Level);
			break;
		case "btnRank":
			OnSendMessage (ViewEvent.Rank);
			break;
		default:
			break;
		}
		return true;
	}
		
	public void DropControlChange(int i)
	{
		OnSendMessage (ViewEvent.ControlChange, i);
	}
	public void DropCameraChange(int i)
	{
		OnSendMessage (ViewEvent.CameraChange, i);
	}
	public void UpdateMirrors(string str)
	{
		TextDict ["txtMirrors"].text = str;
	}
	public void UpdateSound(string str)
	{
		TextDict ["txtSound"].text = str;
	}

	/// <summary>
	/// Sub-panel toggles: each Show method activates imgQuit, imgRestart or imgSet, and the
	/// matching No or Close button deactivates it again.
	/// </summary>
	public void ShowQuit()
	{
		ImgDict ["imgQuit"].gameObject.SetActive (true);
	}
	public void ShowRestart()
	{
		ImgDict ["imgRestart"].gameObject.SetActive (true);
	}
	public void ShowSet()
	{
		ImgDict ["imgSet"].gameObject.SetActive (true);
	}
	public void BtnNoQuit()
	{
		ImgDict ["imgQuit"].gameObject.SetActive (false);
	}

	public void BtnNoRestart()
	{
		ImgDict ["imgRestart"].gameObject.SetActive (false);
	}

	public void BtnCloseSet()
	{
		ImgDict ["imgSet"].gameObject.SetActive (false);
	}

	/// <summary>
	/// Distance and top speed use one decimal with a unit suffix, so 3.46 shows as 3.5KM and 12 as
	/// 12.0SEC.
	/// </summary>
	public void UpdatePauseInfo(int score,float dis,int miss,float high)
	{
		TextDict ["txtScore"].text = score.ToString ();
		TextDict ["txtDistance"].text = dis.ToString ("0.0")+"KM";
		TextDict ["txtMiss"].text = miss.ToString ();
		TextDict ["txtHightSpeed"].text = high.ToString ("0.0") + "SEC";
	}
}
