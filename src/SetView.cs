/*
 * Settings window that sends sound, mirror, camera and control changes to its presenter as
 * ViewEvent messages and shows the resulting labels through UpdateSound and UpdateMirrors. Close
 * hides the window here without an event, and ShowSetWindow reopens it with its imgSet panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetView:ViewMono {

	public const string btnSound="btnSound";
	//镜像
	public const string btnMirrors="btnMirrors";
	//关闭
	public const string btnClose="btnClose";

	public const string txtSound = "txtSound";
	public const string txtMirrors = "txtMirrors";

	public const string imgSet = "imgSet";

	public Dropdown dropCamera;
	public Dropdown dropControl;

	public const string off = "off";
	public const string on = "on";

	protected override void Awake ()
	{
		base.Awake ();
		// New DropdownEvent objects replace any listeners set up earlier, so only the forwarders
		// below react to a selection.
		Dropdown.DropdownEvent eventCamera = new Dropdown.DropdownEvent ();
		dropCamera.onValueChanged = eventCamera;
		eventCamera.AddListener (DropCameraChange);

		Dropdown.DropdownEvent eventControl = new Dropdown.DropdownEvent ();
		dropControl.onValueChanged = eventControl;
		eventControl.AddListener (DropControlChange);

		gameObject.AddComponent<SetViewPresenter> ();
	}

	protected override bool HandButton (GameObject btn)
	{
		if (base.HandButton (btn))
		{
			return true;
		}

		switch (btn.name)
		{
		case btnSound:
			OnSendMessage (ViewEvent.Sound);
			break;
		case btnMirrors:
			OnSendMessage (ViewEvent.Mirrors);
			break;
		case btnClose:
			ViewObject.SetActive(false);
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

	public void UpdateSound(string str)
	{
		TextDict [txtSound].text = str;
	}
	public void UpdateMirrors(string str)
	{
		TextDict [txtMirrors].text = str;
	}

	/// <summary>
	/// ViewObject and imgSet are both activated, so the panel shows even if imgSet was hidden
	/// before.
	/// </summary>
	public void ShowSetWindow()
	{
		ViewObject.SetActive (true);
		ImgDict [imgSet].gameObject.SetActive (true);
	}
}
