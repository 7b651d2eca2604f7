using System.Collections.Generic;
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// The player's settings, each saved under its key: mirrors, camera view, sound and control layout.
/// </summary>
public class SetManager
{
    public static SetManager Instance;

    public const string STR_MIRRORS = "STR_MIRRORS";
    public const string STR_CAMERA = "STR_CAMERA";
    public const string STR_SOUND = "STR_SOUND";
    public const string STR_CONTROL = "STR_CONTROL";

    /// <summary>
    /// The mirror cameras of the car in play; InitPlayer fills it.
    /// </summary>
    public List<Camera> mirrorList = new List<Camera>();

    private bool useMirrors;
    private int cameraType;
    private bool sound;
    private int controlType;

    public SetManager()
    {
        Instance = this;
        useMirrors = PlayerPrefs.GetBool(STR_MIRRORS, true);
        cameraType = PlayerPrefs.GetInt(STR_CAMERA, 0);
        Sound = PlayerPrefs.GetBool(STR_SOUND, true);
        controlType = PlayerPrefs.GetInt(STR_CONTROL, 0);
    }

    public bool UseMirrors
    {
        get
        {
            return useMirrors;
        }
    }

    public void SetUseMirrors(bool b)
    {
        useMirrors = b;
        PlayerPrefs.SetBool(STR_MIRRORS, b);
        foreach (Camera mirror in mirrorList)
        {
            mirror.enabled = b;
        }
    }

    /// <summary>
    /// Camera view 0 to 3, the index into GameMgr.cameraParent.
    /// </summary>
    public int CameraType
    {
        get
        {
            return cameraType;
        }

        set
        {
            cameraType = value;
            PlayerPrefs.SetInt(STR_CAMERA, value);
        }
    }

    /// <summary>
    /// Sound off mutes every audio source.
    /// </summary>
    public bool Sound
    {
        get
        {
            return sound;
        }

        set
        {
            sound = value;
            PlayerPrefs.SetBool(STR_SOUND, value);
            AudioListener.volume = value ? 1 : 0;
        }
    }

    /// <summary>
    /// Pedal layout of the race controls: 0, 1 and 2 show the W, G and A pair.
    /// </summary>
    public int ControlType
    {
        get
        {
            return controlType;
        }

        set
        {
            controlType = value;
            PlayerPrefs.SetInt(STR_CONTROL, value);
        }
    }
}
