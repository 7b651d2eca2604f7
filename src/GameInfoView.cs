/*
 * Drives the in-race heads-up display. Awake copies the needed Text and Image components out of
 * TextDict and ImgDict into fields, then adds a GameInfoViewPresenter. Start records where the
 * pass-score labels and the prop icon sit, and their scale. PassAni and GetProp use those recorded
 * values as the starting point for short 0.3 second tweens run through the UIAnimation singleton.
 * The property setters write the timer background colour and the rounded top-speed readout.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class GameInfoView : ViewMono
{

    #region Define   
    /// <summary>
    /// Keys for the two pass-score labels and the prop icon, used to look them up in TextDict and
    /// ImgDict.
    /// </summary>
    public const string txtPassScoreRight = "txtPassScoreRight";
    public const string txtPassScoreLeft = "txtPassScoreLeft";
    public const string prop = "imgGetProp";
    #endregion
    #region Property

    /// <summary>
    /// These hold each element's resting position and scale. Every replay of a tween starts from
    /// them rather than from wherever the previous tween left the element.
    /// </summary>
    private Vector3 txtPassScoreRightPos;
    private Vector3 txtPassScoreLeftPos;
    private Vector3 propPos;
    private Vector3 propScale;
    [HideInInspector]
    public Image imgGetProp;

    [HideInInspector]
    public Text txtDis;
    [HideInInspector]
    public Text txtCurrentSpeed;
    [HideInInspector]
    public Text txtCurrentGear;
    [HideInInspector]
    public Text txtTime;
    [HideInInspector]
    public Text txtYellow;
    [HideInInspector]
    public Text txtGreen;
    [HideInInspector]
    public Text txtBlue;
    [HideInInspector]
    public Text txtMiss;
    [HideInInspector]
    public Text txtovertakes;
    [HideInInspector]
    public Image imgProp;
    [HideInInspector]
    public Image imgDis;
    public ChangeScale changeScale;
    #endregion

    #region UnityMethod
    /// <summary>
    /// The presenter is added only after every cached field below has been assigned.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        txtDis = TextDict["txtDis"];
        txtCurrentSpeed = TextDict["txtCurrentSpeed"];
        txtCurrentGear = TextDict["txtCurrentGear"];
        txtTime = TextDict["txtTime"];
        txtMiss = TextDict["txtMiss"];
        txtYellow = TextDict["txtYellow"];
        txtGreen = TextDict["txtGreen"];
        txtBlue = TextDict["txtBlue"];
        txtovertakes = TextDict["txtovertakes"];
        imgProp = ImgDict["imgProp"];
        imgDis = ImgDict["imgDis"];
        imgGetProp = ImgDict[prop];
        gameObject.AddComponent<GameInfoViewPresenter>();
    }

    /// <summary>
    /// Until Start has run, these vectors are zero. A PassAni or GetProp call made earlier would
    /// tween from the origin.
    /// </summary>
    private void Start()
    {
        txtPassScoreRightPos = TextDict[txtPassScoreRight].transform.position;
        txtPassScoreLeftPos = TextDict[txtPassScoreLeft].transform.position;
        propPos = imgGetProp.rectTransform.position;
        propScale = imgGetProp.rectTransform.localScale;
    }
    #endregion

    #region Property

    public Color ImgTimeBgColor
    {
        set
        {
            ImgDict["imgTimeBg"].color = value;
        }
    }

    public float HighSpeedOnce
    {
        set
        {
            // Rounds to one decimal before display, so 123.456 shows as "123.5".
            TextDict["txtHighSpeed"].text = System.Math.Round(value, 1).ToString();
        }
    }
    #endregion

    #region Method 

    /// <summary>
    /// SetActive is called only when activeSelf differs from b, so calling this every frame with
    /// the same value changes nothing.
    /// </summary>
    public void ShowOrHideHighSpeed(bool b)
    {
        if (b)
        {
            if (!ImgDict["imgHighSpeed"].gameObject.activeSelf)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(true);
            }
        }
        else
        {
            if (ImgDict["imgHighSpeed"].gameObject.activeSelf)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Only the active state of imgTime is set here, to b.
    /// </summary>
    public void ShowTimeOrDisantce(bool b)
    {
        ImgDict["imgTime"].gameObject.SetActive(b);
    }

    /// <summary>
    /// Shows the right or left label, snaps it back to its recorded start, and tweens it 100 units
    /// up over 0.3 s. For example, a start y of 400 animates to 500. The label stays active
    /// afterwards.
    /// </summary>
    public void PassAni(bool isRight)
    {
        if (isRight)
        {
            TextDict[txtPassScoreRight].gameObject.SetActive(true);
            TextDict[txtPassScoreRight].rectTransform.position = txtPassScoreRightPos;
            UIAnimation.Instance.TransfromPosition(
                TextDict[txtPassScoreRight].rectTransform,
                txtPassScoreRightPos,
                new Vector3(txtPassScoreRightPos.x, txtPassScoreRightPos.y + 100, txtPassScoreRightPos.z),
                0.3f);
        }
        else
        {
            TextDict[txtPassScoreLeft].gameObject.SetActive(true);
            TextDict[txtPassScoreLeft].rectTransform.position = txtPassScoreLeftPos;
            UIAnimation.Instance.TransfromPosition(
                TextDict[txtPassScoreLeft].rectTransform,
                txtPassScoreLeftPos,
                new Vector3(txtPassScoreLeftPos.x, txtPassScoreLeftPos.y + 100, txtPassScoreLeftPos.z),
                0.3f);
        }
    }

    /// <summary>
    /// i chooses the prop: 0 is yellow, 1 is green, 2 is blue. imgGetProp is tinted and flown from
    /// propPos and propScale to the position and scale of the matching counter text's parent. Any
    /// other i only activates imgProp.
    /// </summary>
    public void GetProp(int i)
    {
        imgProp.gameObject.SetActive(true);
        switch (i)
        {
            case 0:
                imgGetProp.color = Color.yellow;
                UIAnimation.Instance.TransfromPosition(imgGetProp.rectTransform, propPos, txtYellow.transform.parent.position, 0.3f);
                UIAnimation.Instance.TransfromScale(imgGetProp.rectTransform, propScale, txtYellow.transform.parent.localScale, 0.3f);
                break;
            case 1:
                imgGetProp.color = Color.green;
                UIAnimation.Instance.TransfromPosition(imgGetProp.rectTransform, propPos, txtGreen.transform.parent.position, 0.3f);
                UIAnimation.Instance.TransfromScale(imgGetProp.rectTransform, propScale, txtGreen.transform.parent.localScale, 0.3f);
                break;
            case 2:
                imgGetProp.color = Color.blue;
                UIAnimation.Instance.TransfromPosition(imgGetProp.rectTransform, propPos, txtBlue.transform.parent.position, 0.3f);
                UIAnimation.Instance.TransfromScale(imgGetProp.rectTransform, propScale, txtBlue.transform.parent.localScale, 0.3f);
                break;
            default:
                break;
        }
    }
    #endregion
}
