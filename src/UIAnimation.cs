using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The UI's tweens: each sets its start value at once and moves to its end over the given seconds.
/// </summary>
public class UIAnimation
{
    public static UIAnimation Instance = new UIAnimation();

    public void TransfromPosition(RectTransform target, Vector3 from, Vector3 to, float time)
    {
        target.position = from;
        target.DOMove(to, time);
    }

    public void TransfromScale(RectTransform target, Vector3 from, Vector3 to, float time)
    {
        target.localScale = from;
        target.DOScale(to, time);
    }

    public void TransFontSize(Text text, float from, int to, float time)
    {
        text.fontSize = (int)from;
        DOTween.To(() => text.fontSize, v => text.fontSize = (int)v, to, time);
    }

    /// <summary>
    /// Counts the text up from one number to the other, with the coin counter's sound.
    /// </summary>
    public void TransFontNum(Text text, int from, int to, float time)
    {
        text.text = from.ToString();
        SoundManager.Instance.PlayAudio(MusicName.MoneyCounter);
        DOTween.To(() => from, v => text.text = ((int)v).ToString(), to, time);
    }
}
