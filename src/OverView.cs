/*
 * Drives the end-of-run results panel: it shows a win, time-out or crash state, fills in the
 * distance, miss, top-speed and coin figures, and plays a staggered slide-in animation before
 * re-enabling its buttons. A presenter component is attached in Awake, and button presses are
 * either handled here or forwarded to it as ViewEvent messages. Start caches each stat image's
 * resting position and the title font size, which UIAni uses as its slide and shrink targets.
 * UpdateOverInfo stores the coin total the animation later counts up to, so it needs to run before
 * the animation reaches that step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OverView : ViewMono
{
	/// <summary>
	/// Child object names used as keys into ImgDict, TextDict and ButtonDict, and compared against
	/// the pressed button's name in HandButton.
	/// </summary>
	public const string imgCrashed = "imgCrashed";
	public const string imgBroken = "imgBroken";
	public const string imgOver = "imgOver";
	public const string imgDis = "imgDis";
	public const string imgMiss = "imgMiss";
	public const string imgHighSpeed="imgHighSpeed";
	public const string imgTotalCoins="imgTotalCoins";
	public const string imgAward="imgAward";
	public const string txtMiss="txtMiss";
	public const string txtScore="txtScore";
	public const string txtDistance="txtDistance";
	public const string txtHighSpeed="txtHighSpeed";
	public const string txtCoins="txtCoins";
	public const string txtTitle = "txtTitle";

	public const string txtdisc="txtdisc";
	public const string txtmissc="txtmissc";
	public const string txthightspeedc="txthightspeedc";
	public const string txtAwardc="txtAwardc";
	public const string btnNext = "btnNext";
	public const string btnLevel = "btnLevel";
	public const string btnMenu = "btnMenu";
	public const string btnRestart = "btnRestart";
	public const string btnRank = "btnRank";
	public const string btnRate = "btnRate";
	public const string btnShare = "btnShare";

	/// <summary>
	/// Resting positions captured in Start; UIAni pushes each image one screen width sideways and
	/// then slides it back to these.
	/// </summary>
	Vector3 imgDisPos;
	Vector3 imgMissPos;
	Vector3 imgHighSpeedPos;
	Vector3 imgTotalCoinsPos;
	Vector3 imgAwardPos;

	/// <summary>
	/// Title font size taken from the layout, the end value of the title's shrink from 100.
	/// </summary>
	int txtTitleSize;
	/// <summary>
	/// Coin total held from UpdateOverInfo until UIAni counts the coins label up to it.
	/// </summary>
	int coinsTemp;

	protected override void Awake ()
	{
		base.Awake ();
		gameObject.AddComponent<OverViewPresenter> ();
	}

	void Start(){
		imgDisPos = ImgDict [imgDis].transform.position;
		imgMissPos = ImgDict [imgMiss].transform.position;
		imgHighSpeedPos = ImgDict [imgHighSpeed].transform.position;
		imgTotalCoinsPos = ImgDict [imgTotalCoins].transform.position;
		imgAwardPos = ImgDict [imgAward].transform.position;
		txtTitleSize=TextDict[txtTitle].fontSize;
	}

	/// <summary>
	/// Base handling gets the first chance; any name it doesn't claim falls into the switch, and
	/// true is returned whether or not a case matched.
	/// </summary>
	protected override bool HandButton (GameObject btn)
	{
		if (base.HandButton (btn))
		{
			return true;
		}

		switch (btn.name)
		{

		case "btnCancel":
			btnCancelActive ();
			break;
		case "btnFree":
			OnSendMessage (ViewEvent.FreeCoins);
			break;
		case btnRank:
			OnSendMessage (ViewEvent.Rank);
			break;
		case btnNext:
			OnSendMessage (ViewEvent.Next);
			break;
		// Returns to scene index 0 directly instead of sending an event to the presenter.
		case btnMenu:
			SceneManager.LoadScene (0);
			break;
		case btnRestart:
			OnSendMessage (ViewEvent.Restart);
			break;
		case btnLevel:
			OnSendMessage (ViewEvent.Achievement);
			break;
		case "btnTG":
			OnSendMessage (ViewEvent.Game1);
			break;
		case btnRate:
			OnSendMessage (ViewEvent.Rate);
			break;
		case btnShare:
			OnSendMessage (ViewEvent.Share);
			break;
		}
		return true;
	}

	/// <summary>
	/// Shows the broken image at once and calls the parameterless Show by name one second later,
	/// which sets the crashed state.
	/// </summary>
	public override void ShowPanel ()
	{
		base.ShowPanel ();
		ImgDict [imgBroken].gameObject.SetActive (true);
		Invoke ("Show", 1.0f);
	}

	/// <summary>
	/// Handler for btnCancel: swaps the crashed image for the over image, plays the results
	/// animation and the failure sound.
	/// </summary>
	public void btnCancelActive()
	{
		ImgDict [imgCrashed].gameObject.SetActive (false);
		ImgDict [imgOver].gameObject.SetActive (true);
		CluAni ();
		SoundManager.Instance.PlayAudio(MusicName.Failed);
	}

	public void UpdateOverInfo(int score,int coins,float dis,float miss,float highSpeed,
		int missCoins,int disCoins,int highSpeedCoins,int awardCoins)
	{
		// Distance and top speed are rounded to one decimal, so 12.34 shows as 12.3, while miss is
		// shown unrounded. The coin total isn't written here but kept for the animated count.
		TextDict[txtDistance].text = Math.Round(dis, 1).ToString ();
		TextDict [txtdisc].text = disCoins.ToString ();
		TextDict [txtHighSpeed].text = Math.Round(highSpeed, 1).ToString ();
		TextDict [txthightspeedc].text = highSpeedCoins.ToString ();
		TextDict [txtScore].text = score.ToString ();
		TextDict [txtAwardc].text = awardCoins.ToString ();
		TextDict [txtMiss].text = miss.ToString ();
		TextDict [txtmissc].text = missCoins.ToString ();
		coinsTemp = coins;
	}

	/// <summary>
	/// A win enables Next before CluAni, so the animation restores it as enabled; a time-out loss
	/// animates with the over image, while any other loss just shows the crashed image without
	/// animating.
	/// </summary>
	public void Show (bool isWin,bool isTimeOver)
	{

		ViewObject.SetActive (true);
		if (isWin) {
			ImgDict [imgCrashed].gameObject.SetActive (false);
			ImgDict [imgOver].gameObject.SetActive (true);
			ImgDict [imgBroken].gameObject.SetActive (false);
			TextDict [txtTitle].text = "COMPLETE";
			ButtonDict [btnNext].interactable = true;
			CluAni ();
			SoundManager.Instance.PlayAudio (MusicName.Success);
		} else {
			SoundManager.Instance.PlayAudio (MusicName.Failed);
			if (isTimeOver) {
				ImgDict [imgOver].gameObject.SetActive (true);
				ImgDict [imgCrashed].gameObject.SetActive (false);
				CluAni ();
			} else {
				ImgDict [imgCrashed].gameObject.SetActive (true);
				ImgDict [imgOver].gameObject.SetActive (false);
			}
			TextDict [txtTitle].text = "OVER";
			ButtonDict [btnNext].interactable = false;
		}
		SoundManager.Instance.StopBGM ();
	}

	/// <summary>
	/// Crash result reached by the delayed Invoke from ShowPanel; unlike Show(bool, bool) it calls
	/// GameMgr.Instance.GamePause(false) and plays no sound or animation.
	/// </summary>
	public void Show ()
	{
		ImgDict [imgCrashed].gameObject.SetActive (true);
		ImgDict [imgOver].gameObject.SetActive (false);
		TextDict [txtTitle].text = "OVER";
		GameMgr.Instance.GamePause (false);
		ButtonDict [btnNext].interactable = false;
		SoundManager.Instance.StopBGM ();
	}

	void CluAni()
	{
		StartCoroutine (UIAni ());
	}

	/// <summary>
	/// Timeline: title shrink at 0 s, one slide every 0.2 s (distance, miss, top speed, award,
	/// total coins from 0.2 to 1.0 s), the coin count-up at 1.2 s, and buttons re-enabled at 1.7 s.
	/// Next gets back the interactable state it had when the coroutine started.
	/// </summary>
	IEnumerator UIAni()
	{
		bool b = ButtonDict [btnNext].interactable;
		ButtonDict [btnLevel].interactable =false;
		ButtonDict [btnMenu].interactable = false;
		ButtonDict [btnRestart].interactable = false;
		ButtonDict [btnRank].interactable = false;
		ButtonDict [btnRate].interactable = false;
		ButtonDict [btnShare].interactable = false;
		// Offsets alternate right, left, right, left, right by Screen.width, so the rows fly in
		// from opposite sides.
		ImgDict [imgDis].rectTransform.position = new Vector3 (imgDisPos.x+Screen.width, imgDisPos.y, imgDisPos.z);
		ImgDict [imgMiss].rectTransform.position = new Vector3 (imgMissPos.x-Screen.width, imgMissPos.y, imgMissPos.z);
		ImgDict [imgHighSpeed].rectTransform.position = new Vector3 (imgHighSpeedPos.x+Screen.width, imgHighSpeedPos.y, imgHighSpeedPos.z);
		ImgDict [imgAward].rectTransform.position = new Vector3 (imgAwardPos.x-Screen.width, imgAwardPos.y, imgAwardPos.z);
		ImgDict [imgTotalCoins].rectTransform.position = new Vector3 (imgTotalCoinsPos.x+Screen.width, imgTotalCoinsPos.y, imgTotalCoinsPos.z);
		UIAnimation.Instance.TransFontSize (TextDict [txtTitle],100.0f,txtTitleSize, 0.5f);
		yield return new WaitForSeconds(0.2f);
		UIAnimation.Instance.TransfromPosition (ImgDict [imgDis].rectTransform,ImgDict [imgDis].transform.position,imgDisPos,0.3f);
		yield return new WaitForSeconds(0.2f);
		UIAnimation.Instance.TransfromPosition (ImgDict [imgMiss].rectTransform,ImgDict [imgMiss].transform.position,imgMissPos,0.3f);
		yield return new WaitForSeconds(0.2f);
		UIAnimation.Instance.TransfromPosition (ImgDict [imgHighSpeed].rectTransform,ImgDict [imgHighSpeed].transform.position,imgHighSpeedPos,0.3f);
		yield return new WaitForSeconds(0.2f);
		UIAnimation.Instance.TransfromPosition (ImgDict [imgAward].rectTransform,ImgDict [imgAward].transform.position,imgAwardPos,0.3f);
		yield return new WaitForSeconds(0.2f);
		UIAnimation.Instance.TransfromPosition (ImgDict [imgTotalCoins].rectTransform,ImgDict [imgTotalCoins].transform.position,imgTotalCoinsPos,0.3f);
		yield return new WaitForSeconds (0.2f);
		UIAnimation.Instance.TransFontNum (TextDict [txtCoins],0,coinsTemp, 0.5f);
		yield return new WaitForSeconds (0.5f);
		ButtonDict [btnLevel].interactable =true;
		ButtonDict [btnMenu].interactable = true;
		ButtonDict [btnRestart].interactable = true;
		ButtonDict [btnRank].interactable = true;
		ButtonDict [btnRate].interactable = true;
		ButtonDict [btnShare].interactable = true;
		ButtonDict [btnNext].interactable = b;
	}
}
