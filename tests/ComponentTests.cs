/*
 * Exercises the game's reusable components on the Title scene: the message box, the Tool_iTween
 * inspector-driven tweens, the frame-stepped texture animation, the FPS counter and the scrolling
 * background. Make builds each object hidden, with its components and settings in place, before
 * showing it, as a loaded scene does. Frames then run through wait commands or Engine.Frame, and
 * the tests check the resulting transform, colour or visibility. Near and Same compare angles and
 * colours loosely, so float rounding does not break the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Style = Tool_iTween.Style;

public class ComponentTests : GameTest
{
    static readonly Color Blue = new Color(0, 0, 1, 0.5f), Red = new Color(1, 0, 0);

    /// <summary>A scene object as loaded: built hidden with its components, set up as in the inspector, then shown.</summary>
    static T Make<T>(Action<T> setUp, params Type[] with) where T : Component
    {
        GameObject g = new GameObject("Obj");
        g.SetActive(false);
        foreach (Type t in with) g.AddComponent(t);
        T c = g.AddComponent<T>();
        setUp(c);
        g.SetActive(true);
        return c;
    }

    /// <summary>
    /// IEEERemainder maps the difference into -180..180, so 359.999 against 0 gives -0.001 and
    /// passes. The 0.01 degree tolerance absorbs rounding in Euler angles read back from the
    /// transform.
    /// </summary>
    static void Near(float expected, float actual) { Assert.True(Math.Abs(Math.IEEERemainder(actual - expected, 360)) < 0.01, expected + " != " + actual); }
    /// <summary>
    /// Compares colours through ToString, so the match is only as exact as that printed text.
    /// </summary>
    static void Same(Color expected, Color actual) { Assert.Equal(expected.ToString(), actual.ToString()); }

    [Fact]
    public void MessageBoxClosesByItsRules()
    {
        // The auto-closing box is expected to be still up at 1 s and gone by 1.5 s.
        Start("Scene_Title", "tap MessageBox.ShowBox_AutoClose one", "wait 1");
        MessageBox box = Find<MessageBox>();
        Assert.True(box.Box.gameObject.activeSelf);
        Run("wait 0.5");
        Assert.False(box.Box.gameObject.activeSelf);
        // A reward box shown over an auto-closing one takes over its message, shows the medal and
        // moves the message to y -30. A plain ShowBox afterwards hides the medal and puts the
        // message back at 0.
        Run("tap MessageBox.ShowBox_AutoClose old", "tap MessageBox.ShowRewardBox new", "wait 2");
        Assert.True(box.Box.gameObject.activeSelf && box.Medle.activeSelf);
        Assert.Equal("new", box.message.text);
        Assert.Equal(-30, box.message.transform.position.y);
        Run("tap MessageBox.ShowBox plain", "wait 1");
        Assert.False(box.Medle.activeSelf);
        Assert.Equal(0, box.message.transform.position.y);
        Run("tap MessageBox.ShowRewardBox new", "wait 1", "tap MessageBox.TapClose", "wait 0.5");
        Assert.False(box.Box.gameObject.activeSelf || box.Medle.activeSelf);
        Assert.Equal(0, box.message.transform.position.y);
        // A NotClose box ignores TapClose and is hidden only by CloseBox, which leaves its sprite
        // transparent white.
        Run("tap MessageBox.ShowBox_NotClose stay", "wait 1", "tap MessageBox.TapClose", "wait 1");
        Assert.True(box.Box.gameObject.activeSelf);
        Run("tap MessageBox.CloseBox", "wait 0.5");
        Assert.False(box.Box.gameObject.activeSelf);
        Same(new Color(1, 1, 1, 0), box.Box.GetComponent<SpriteRenderer>().color);
    }

    /// <summary>
    /// Each row gives the expected end position on every axis, z rotation, x scale and whether the
    /// colour ends at Blue. The settings are Value (1,1,1) (rotation z 0.25), From 7/60/2/Red and
    /// To 4/30/3/Blue. To and FormTo end at To, while Form and Shake end at the start values 0, 0,
    /// 1 and white. Addition adds 0.25 degrees, but By treats it as turns: 0.25 × 360 = 90.
    /// </summary>
    [Theory]
    [InlineData(Style.To, 4, 30, 3, true)]
    [InlineData(Style.Form, 0, 0, 1, false)]
    [InlineData(Style.FormTo, 4, 30, 3, true)]
    [InlineData(Style.Addition, 1, 0.25f, 2, true)]
    [InlineData(Style.By, 1, 90, 2, true)]
    [InlineData(Style.Shake, 0, 0, 1, false)]
    public void InspectorFlagsTweenToTheirTargets(Style style, float pos, float rot, float scale, bool toColour)
    {
        Start("Scene_Title");
        Tool_iTween t = Make<Tool_iTween>(c =>
        {
            c.MoveFlag = c.RotationFlag = c.ScaleFlag = c.ColorFlag = true;
            c.MoveSetMode = new iTweenSetDef { Mode = style, Value = Vector3.one, Form = new Vector3(7, 7, 7), To = new Vector3(4, 4, 4) };
            c.RotationSetMode = new iTweenSetDef { Mode = style, Value = new Vector3(0, 0, 0.25f), Form = new Vector3(0, 0, 60), To = new Vector3(0, 0, 30) };
            c.ScaleSetMode = new iTweenSetScale { Mode = style, Value = Vector3.one, Form = new Vector3(2, 2, 2), To = new Vector3(3, 3, 3) };
            c.ColorSetMode = new iTweenSetColor { Mode = style, Form = Red, To = Blue };
        }, typeof(Image));
        Run("wait 1");
        Assert.Equal(new Vector3(pos, pos, pos).ToString(), t.transform.localPosition.ToString());
        Near(rot, t.transform.localEulerAngles.z);
        Assert.Equal(scale, t.transform.localScale.x, 3);
        Same(toColour ? Blue : Color.white, t.GetComponent<Image>().color);
    }

    [Fact]
    public void UseOnEnableReplaysFromTheStart()
    {
        Start("Scene_Title");
        Tool_iTween t = Make<Tool_iTween>(c =>
        {
            c.UseOnEnable = c.MoveFlag = true;
            c.RestStartValue_Move = Tool_iTween.RestStart.OriginalValue;
            c.MoveSetMode = new iTweenSetDef { Mode = Style.To, To = new Vector3(4, 4, 4) };
        });
        Run("wait 1");
        // Cycling the object's activity replays the move, and with OriginalValue it first jumps
        // back to where the object was built, at the origin.
        t.gameObject.SetActive(false);
        t.gameObject.SetActive(true);
        Assert.Equal(Vector3.zero.ToString(), t.transform.localPosition.ToString());
        Run("wait 1");
        Assert.Equal(4, t.transform.localPosition.x, 3);
        // Swapping the settings and cycling the activity again is expected to replay with the new
        // settings: here a looping Addition of 1 that has passed x = 1 after 1 s.
        t.MoveSetMode = new iTweenSetDef { Mode = Style.Addition, Looptype = iTween.LoopType.loop, Value = Vector3.one };
        t.gameObject.SetActive(false);
        t.gameObject.SetActive(true);
        Run("wait 1");
        Assert.True(t.transform.localPosition.x > 1);
        // A time of 0.8 ends inside the 1 s wait, so x is expected to sit at 4.
        t.MoveSetMode = new iTweenSetDef { Mode = Style.To, To = new Vector3(4, 4, 4), Time = 0.8f };
        t.gameObject.SetActive(false);
        t.gameObject.SetActive(true);
        Run("wait 1");
        Assert.Equal(4, t.transform.localPosition.x, 3);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PingPongOneStopsAfterOneRoundTripAndCloses(bool colour)
    {
        Start("Scene_Title");
        Tool_iTween t = Make<Tool_iTween>(c =>
        {
            c.ScaleFlag = !colour; c.ColorFlag = colour;
            c.ScaleSetMode = new iTweenSetScale { Looptype = iTween.LoopType.pingPong, PingPongOne = true, PingPongOneCompleteColse = true, Form = Vector3.one, To = new Vector3(3, 3, 3) };
            c.ColorSetMode = new iTweenSetColor { Looptype = iTween.LoopType.pingPong, PingPongOne = true, PingPongOneCompleteColse = true, Form = Red, To = Blue };
        }, typeof(Image));
        // One round trip to 3 (or to Blue) and back is still running at 0.6 s. By 1.1 s it is
        // done, the object is hidden, and the value is back at From.
        Run("wait 0.6");
        Assert.True(t.gameObject.activeSelf);
        Run("wait 0.5");
        Assert.False(t.gameObject.activeSelf);
        Assert.Equal(1, t.transform.localScale.x, 3);
        Same(colour ? Red : Color.white, t.GetComponent<Image>().color);
    }

    [Fact]
    public void PublicCallsReachTheirTargets()
    {
        Start("Scene_Title");
        Tool_iTween t = Make<Tool_iTween>(c => c.transform.localScale = new Vector3(2, 2, 2), typeof(Image));
        // Starting from scale 2, these four calls are expected to end at position (1,2,3), z
        // rotation 45 and scale 4. ColorPingPongOne goes to Red and back, so the Image ends white.
        t.MoveTo(new Vector3(1, 2, 3), 0.3f);
        t.RotateTo(new Vector3(0, 0, 45), 0.3f);
        t.ScaleTo(false, new Vector3(2, 2, 2), 0.3f);
        t.ColorPingPongOne(Red, 0.3f);
        Run("wait 0.7");
        Assert.Equal(new Vector3(1, 2, 3).ToString(), t.transform.localPosition.ToString());
        Near(45, t.transform.localEulerAngles.z);
        Assert.Equal(4, t.transform.localScale.x, 3);
        Same(Color.white, t.GetComponent<Image>().color);
        // Both Set calls use no loop, yet with PingPongOneCompleteColse set on the scale settings
        // the test expects the object hidden. It also expects colour Blue and scale back at 4, the
        // value before the Form tween.
        t.ScaleSetMode.PingPongOneCompleteColse = true;
        t.ColorSet(Style.FormTo, Blue, Red, 0.3f, iTween.LoopType.none, iTween.EaseType.linear);
        t.ScaleSet(Style.Form, Vector3.one, new Vector3(3, 3, 3), 0.3f, iTween.LoopType.none, iTween.EaseType.linear);
        Run("wait 0.5");
        Same(Blue, t.GetComponent<Image>().color);
        Assert.Equal(4, t.transform.localScale.x, 3);
        Assert.False(t.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(typeof(Image))]
    [InlineData(typeof(Text))]
    [InlineData(typeof(SpriteRenderer))]
    [InlineData(typeof(Renderer))]
    [InlineData(typeof(TextMesh))]
    [InlineData(typeof(CanvasGroup))]
    public void ColourReachesTheRendererTheObjectHas(Type renderer)
    {
        Start("Scene_Title");
        // Only the CanvasGroup case sets a renderer mode; the other cases keep the default and
        // expect the colour to reach whichever component was added.
        Tool_iTween t = Make<Tool_iTween>(c => c.MyRendererMode = renderer == typeof(CanvasGroup) ? Tool_iTween.RendererMode.CanvasGroup : c.MyRendererMode, renderer);
        t.ColorTo(Blue, 0.3f);
        Run("wait 0.5");
        Component r = t.GetComponent(renderer);
        // The order matters: SpriteRenderer derives from Renderer, so it must be tested first, or
        // a sprite's colour would be read from its material. A CanvasGroup holds only an alpha, so
        // it is compared as white with Blue's alpha of 0.5.
        Color shown = r is Graphic g ? g.color : r is SpriteRenderer s ? s.color : r is TextMesh m ? m.color
            : r is Renderer mesh ? mesh.material.color : new Color(1, 1, 1, ((CanvasGroup)r).alpha);
        Same(renderer == typeof(CanvasGroup) ? new Color(1, 1, 1, 0.5f) : Blue, shown);
    }

    [Theory]
    [InlineData(Tool_DynamicTexture.RendererType.SpriteRenderer, true)]
    [InlineData(Tool_DynamicTexture.RendererType.SpriteRenderer, false)]
    [InlineData(Tool_DynamicTexture.RendererType.Renderer, true)]
    [InlineData(Tool_DynamicTexture.RendererType.Renderer, false)]
    public void TextureAnimationLoopsOrStopsAtTheLast(Tool_DynamicTexture.RendererType type, bool loop)
    {
        Start("Scene_Title");
        bool sprites = type == Tool_DynamicTexture.RendererType.SpriteRenderer;
        Tool_DynamicTexture d = Make<Tool_DynamicTexture>(c =>
        {
            // With UpdateInterval 3, the frame is expected to change every 3 engine frames. There
            // are 4 sprites but only 3 textures, so the two renderer kinds wrap at different
            // lengths.
            c.MyRendererType = type; c.Loop = loop; c.UpdateInterval = 3;
            c.Sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
            c.Textures = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
        }, sprites ? typeof(SpriteRenderer) : typeof(Renderer));
        var shown = new List<int>();
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
            int n = sprites ? Array.IndexOf(d.Sprites, d.GetComponent<SpriteRenderer>().sprite) : Array.IndexOf(d.Textures, d.GetComponent<Renderer>().material.mainTexture);
            // Records each change of frame once. An index of -1, meaning none of the arrays'
            // frames is shown yet, is skipped.
            if (n >= 0 && (shown.Count == 0 || shown.Last() != n)) shown.Add(n);
        }
        int len = sprites ? 4 : 3;
        // Expected indices start at 1. Looping gives ten changes wrapping by the frame count
        // (1,2,3,0,1,2,3,0,1,2 for 4 sprites), while stopping gives 1 up to the last index (1,2,3
        // for sprites, 1,2 for textures).
        Assert.Equal(Enumerable.Range(1, loop ? 10 : len - 1).Select(k => k % len), shown);
    }

    [Fact]
    public void FpsCounterAndBackgroundScrollRun()
    {
        Start("Scene_Title", "add ShowFPS", "add UI_WordBGLoop", "wait 3");
        // After 3 s the counter is expected to print both labels at 30 fps, the target frame rate
        // to read 60, and the background texture to have scrolled between 0.08 and 0.1 along x.
        Assert.Contains("label: fps:30.0\nlabel: Avefps:30", Shown);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.InRange(Find<UI_WordBGLoop>().GetComponent<Renderer>().material.mainTextureOffset.x, 0.08f, 0.1f);
    }
}
