/*
 * Quit-confirmation and more-games panel: opening it always shows the Yes and No buttons under a
 * QUIT title, Yes exits the application, and No or Close hide the panel. Left and right send Game1
 * and Game2 events to the presenter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShareView:ViewMono {

	public const string btnLeft = "btnLeft";
	public const string btnRight = "btnRight";
	public const string btnClose = "btnClose";
	public const string btnYes = "btnYes";
	public const string btnNo = "btnNo";
	public const string txtTitle="txtTitle";

	public const string QUIT = "QUIT";
	public const string MORE = "MORE";


	protected override void Awake ()
	{
		base.Awake ();
		gameObject.AddComponent<ShareViewPresenter> ();
	}

	public override void ShowPanel ()
	{
		base.ShowPanel ();
		ShowYesNo ();
	}

	protected override bool HandButton (GameObject btn)
	{
		if (base.HandButton (btn))
		{
			return true;
		}

		switch (btn.name)
		{
		case btnLeft:
			OnSendMessage (ViewEvent.Game1);
			break;
		case btnRight:
			OnSendMessage (ViewEvent.Game2);
			break;
		case btnClose:
			HidePanel ();
			break;
		case btnYes:
			Application.Quit ();
			break;
		case btnNo:
			HidePanel ();
			break;
		}
		return true;
	}

	public void ShowYesNo()
	{
		SetButtonActive (btnYes, true);
		SetButtonActive (btnNo, true);
		TextDict [txtTitle].text = QUIT;
	}

	/// <summary>
	/// Switches to the MORE layout by hiding Yes and No.
	/// </summary>
	public void HideYesNo()
	{
		SetButtonActive (btnYes, false);
		SetButtonActive (btnNo, false);
		TextDict [txtTitle].text = MORE;
	}
}
