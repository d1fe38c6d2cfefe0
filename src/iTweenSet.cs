/*
 * Serializable setting blocks that Tool_iTween shows in the inspector: one type serves movement
 * and rotation, one serves scale and one serves colour. Each gives a Style, iTween loop and ease
 * types, a duration and the endpoints to tween between.
 */
using UnityEngine;
using System;

[Serializable]
public class iTweenSetDef
{
    public iTween.LoopType Looptype;
    public bool islocal = true;
    public float Time = 0.5f;
    public Tool_iTween.Style Mode = Tool_iTween.Style.FormTo;
    public iTween.EaseType EaseType = iTween.EaseType.easeInOutSine;
    public Vector3 Value = new Vector3(0, 0, 0);
    public Vector3 Form = new Vector3(0, 0, 0);
    public Vector3 To = new Vector3(0, 0, 0);
}

[Serializable]
public class iTweenSetScale
{
    public bool PingPongOne = false;
    public bool PingPongOneCompleteColse = false;
    public iTween.LoopType Looptype;
    /// <summary>
    /// When true, Tool_iTween multiplies Form and To, and Value for shakes, per axis by the scale
    /// captured in Awake.
    /// </summary>
    public bool UseRatio = true;
    public float Time = 0.5f;
    public Tool_iTween.Style Mode = Tool_iTween.Style.FormTo;
    public iTween.EaseType EaseType = iTween.EaseType.easeInOutSine;
    public Vector3 Value = new Vector3(0, 0, 0);
    public Vector3 Form = new Vector3(0, 0, 0);
    public Vector3 To = new Vector3(0, 0, 0);
}

[Serializable]
public class iTweenSetColor
{
    public bool PingPongOne = false;
    public bool PingPongOneCompleteColse = false;
    public iTween.LoopType Looptype;
    public float Time = 0.5f;
    public Tool_iTween.Style Mode = Tool_iTween.Style.FormTo;
    public iTween.EaseType EaseType = iTween.EaseType.easeInOutSine;
    public Color Form = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    public Color To = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    /// <summary>
    /// Shader colour property that is read and written when the renderer mode is Mesh.
    /// </summary>
    public string MaterialType = "_TintColor";
}
