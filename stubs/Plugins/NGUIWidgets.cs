// Stand-in for NGUI: the widgets (UIWidget and its UILabel, UISprite, UITexture). Nothing is
// drawn here; each widget keeps what the game sets so that the game and the host can read it back.
using UnityEngine;

/// <summary>A rectangle of the user interface with a colour and a size in pixels.</summary>
public class UIWidget : MonoBehaviour
{
    private Color mColor = new Color(1f, 1f, 1f, 1f);
    private int mWidth = 100;
    private int mHeight = 100;

    /// <summary>Tint of the widget; its alpha is the widget's opacity.</summary>
    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    /// <summary>Width in pixels (never below zero).</summary>
    public int width
    {
        get { return mWidth; }
        set { mWidth = value < 0 ? 0 : value; }
    }

    /// <summary>Height in pixels (never below zero).</summary>
    public int height
    {
        get { return mHeight; }
        set { mHeight = value < 0 ? 0 : value; }
    }
}

/// <summary>A text widget. Its text is never null: setting null stores an empty string.</summary>
public class UILabel : UIWidget
{
    private string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value == null ? "" : value; }
    }
}

/// <summary>An image widget showing one sprite of an atlas by name, filled from 0 to 1.</summary>
public class UISprite : UIWidget
{
    private string mSpriteName = "";
    private float mFillAmount = 1f;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value == null ? "" : value; }
    }

    /// <summary>How much of the sprite is shown, kept between 0 and 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIWidget
{
    private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}
