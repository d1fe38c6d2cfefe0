/*
 * Steps through an array of sprites or textures on this object's Image, SpriteRenderer or generic
 * Renderer, once every UpdateInterval frames. Awake caches the component that MyRendererType names
 * and OnEnable rewinds the index. Update then calls TextureSet, which advances TextureID and
 * pushes that entry to the cached component. Sprites feed the Image and SpriteRenderer modes;
 * Textures feed the Renderer mode through its material's main texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tool_DynamicTexture : MonoBehaviour
{
    /// <summary>
    /// Index of the entry last shown; rewound to 0 on every enable. TextureSet advances it before
    /// assigning, so the first step shows entry 1.
    /// </summary>
    int TextureID;
    public enum RendererType { SpriteRenderer, Renderer, Image }
    public RendererType MyRendererType;
    Image MyImage;
    SpriteRenderer MySpriteRenderer;
    Renderer MyRenderer;
    public Texture2D[] Textures;
    public Sprite[] Sprites;
    public bool EnableUpdate = true;
    public bool Loop = true;
    /// <summary>
    /// Frames between steps, tested against the global frame count rather than a per-object
    /// counter.
    /// </summary>
    public int UpdateInterval = 1;


    void Awake()
    {
        SetRendererType();
    }

    /// <summary>
    /// Fetches only the component for the current mode, and only when it is not cached yet. Awake
    /// is its only caller, so a mode changed later has no cached component.
    /// </summary>
    void SetRendererType()
    {
        switch (MyRendererType)
        {
            case RendererType.Image:
                if (MyImage == null)
                {
                    MyImage = GetComponent<Image>();
                }
                break;
            case RendererType.SpriteRenderer:
                if (MySpriteRenderer == null)
                {
                    MySpriteRenderer = GetComponent<SpriteRenderer>();
                }
                break;
            case RendererType.Renderer:
                if (MyRenderer == null)
                {
                    MyRenderer = GetComponent<Renderer>();
                }
                break;
        }
    }

    void OnEnable()
    {
        TextureID = 0;
    }

    void Update()
    {
        // Clamp lifts any interval below 1 to 1, so the modulo never divides by zero. With
        // UpdateInterval 3 a step happens on frames 3, 6, 9 and so on.
        if (EnableUpdate && Time.frameCount % Mathf.Clamp(UpdateInterval, 1, UpdateInterval) == 0)
        {
            if (Loop)
            {
                TextureSet();
            }
            else
            {
                // Non-looping stops once the index reaches the last entry of the array shown:
                // Textures in Renderer mode, Sprites otherwise.
                int LastID;
                if (MyRendererType == RendererType.Renderer)
                {
                    LastID = Textures.Length - 1;
                }
                else
                {
                    LastID = Sprites.Length - 1;
                }
                // With 4 sprites LastID is 3, so the index steps 1, 2, 3 and then stays on the
                // last entry.
                if (TextureID < LastID)
                {
                    TextureSet();
                }
            }
        }
    }

    /// <summary>
    /// Advances the index and wraps it to 0 after the last entry of the current mode's array: with
    /// 3 sprites the index runs 1, 2, 0, 1.
    /// </summary>
    void TextureSet()
    {
        switch (MyRendererType)
        {
            case RendererType.SpriteRenderer:
                if (TextureID < Sprites.Length - 1)
                {
                    TextureID++;
                }
                else
                {
                    TextureID = 0;
                }
                MySpriteRenderer.sprite = Sprites[TextureID];
                break;
            case RendererType.Renderer:
                if (TextureID < Textures.Length - 1)
                {
                    TextureID++;
                }
                else
                {
                    TextureID = 0;
                }
                MyRenderer.material.mainTexture = Textures[TextureID];
                break;
            case RendererType.Image:
                if (TextureID < Sprites.Length - 1)
                {
                    TextureID++;
                }
                else
                {
                    TextureID = 0;
                }
                MyImage.sprite= Sprites[TextureID];
                break;
        }
    }

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor. It keeps the selected
    /// mode if a matching component exists, otherwise takes the first other component found, and
    /// leaves the mode unchanged when there is none.
    /// </summary>
    void Reset()
    {
        switch (MyRendererType)
        {
            case RendererType.Image:
                if (GetComponent<Image>())
                {
                    MyRendererType = RendererType.Image;
                }
                else if (GetComponent<Renderer>())
                {
                    MyRendererType = RendererType.Renderer;
                }
                else if (GetComponent<SpriteRenderer>())
                {
                    MyRendererType = RendererType.SpriteRenderer;
                }
                break;
            case RendererType.Renderer:
                if (GetComponent<Renderer>())
                {
                    MyRendererType = RendererType.Renderer;
                }
                else if (GetComponent<Image>())
                {
                    MyRendererType = RendererType.Image;
                }
                else if (GetComponent<SpriteRenderer>())
                {
                    MyRendererType = RendererType.SpriteRenderer;
                }
                break;
            case RendererType.SpriteRenderer:
                if (GetComponent<SpriteRenderer>())
                {
                    MyRendererType = RendererType.SpriteRenderer;
                }
                else if (GetComponent<Image>())
                {
                    MyRendererType = RendererType.Image;
                }
                else if (GetComponent<Renderer>())
                {
                    MyRendererType = RendererType.Renderer;
                }
                break;
        }
    }
}
