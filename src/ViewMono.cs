using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every view. The view's object stays active with its presenter; ViewObject, its first child,
/// is the panel that is shown and hidden. Widgets are looked up by object name, inactive ones included.
/// </summary>
public class ViewMono : MonoBehaviour
{
    #region Property
    public Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    public Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();
    public Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    [HideInInspector]
    public GameObject ViewObject;
    /// <summary>
    /// The presenter's handler of the events this view sends.
    /// </summary>
    public System.Action<ViewEvent, object> onViewEvent;
    #endregion

    #region UnityMethod
    protected virtual void Awake()
    {
        ViewObject = transform.GetChild(0).gameObject;
        foreach (Text text in GetComponentsInChildren<Text>(true))
        {
            TextDict[text.name] = text;
        }
        foreach (Image img in GetComponentsInChildren<Image>(true))
        {
            ImgDict[img.name] = img;
        }
        foreach (Button btn in GetComponentsInChildren<Button>(true))
        {
            ButtonDict[btn.name] = btn;
            GameObject go = btn.gameObject;
            btn.onClick.AddListener(() => HandButton(go));
        }
        InitPanel();
    }
    #endregion

    #region Method
    protected virtual void InitPanel()
    {
    }

    public virtual void ShowPanel()
    {
        ViewObject.SetActive(true);
    }

    public virtual void HidePanel()
    {
        ViewObject.SetActive(false);
    }

    /// <summary>
    /// Views handle their own buttons in overrides; true means the click was taken.
    /// </summary>
    protected virtual bool HandButton(GameObject btn)
    {
        return false;
    }

    public void OnSendMessage(ViewEvent viewEvent, object param = null)
    {
        if (onViewEvent != null)
        {
            onViewEvent(viewEvent, param);
        }
    }

    public void SetButtonActive(string name, bool b)
    {
        ButtonDict[name].gameObject.SetActive(b);
    }
    #endregion
}
