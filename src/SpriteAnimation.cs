/*
 * Plays a sprite sequence on a UI2DSprite, with a looping sound, while the widget is held down.
 * Once the last frame has been reached and the press ends, it asks ResultChooser for a result.
 * PerformAction runs every frame and picks one of four cases from the press state and
 * needShowResult. Releasing early rewinds to the first frame without producing a result.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour 
{
    public Sprite[] sprites;
    public bool needShowResult = false;
    public AudioClip sound;

    [SerializeField][HideInInspector] protected int mFPS = 30;
    [SerializeField][HideInInspector] protected string mPrefix = string.Empty;
    [SerializeField][HideInInspector] protected bool mLoop = true;
    [HideInInspector][SerializeField] protected bool mSnap = true;

    public int framesPerSecond = 30;
    public bool loop = true;

    protected UI2DSprite mSprite;
    protected float mDelta = 0f;
    protected int mIndex = 0;
    protected bool mActive = true;
    protected List<Sprite> mSpriteNames = new List<Sprite>();

    private int frames = 0;


    void Start()
    {
        RebuildSpriteList ();
        frames = mSpriteNames.Count;
    }

    void Update()
    {
        PerformAction ();
    }

    public void RebuildSpriteList()
    {
        // Caches the UI2DSprite; without one the list stays empty, and PerformAction needs more
        // than one frame to animate.
        if (mSprite == null)
        {
            mSprite = GetComponent<UI2DSprite>();
        }
        
        mSpriteNames.Clear();
        
        if (mSprite != null && sprites.Length > 0)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                mSpriteNames.Add(sprites[i]);
            }
        }
    }

    /// <summary>
    /// Rewinds to the first frame; a missing sprite component or an empty list leaves the image
    /// unchanged.
    /// </summary>
    public void Reset()
    {
        mIndex = 0;
        
        if (mSprite != null && mSpriteNames.Count > 0)
        {
            mSprite.sprite2D = mSpriteNames[mIndex];
        }
    }

    bool mIsPressed;

    /// <summary>
    /// Stores the press state sent by the UI's OnPress message; PerformAction reads it on the next
    /// Update.
    /// </summary>
    void OnPress(bool isPressed)
    {
        mIsPressed = isPressed;
    }

    public void PerformAction()
    {
        if (mIsPressed && !needShowResult)
        {
            // Called every frame while the widget is held; sound must be assigned, because its
            // name is read here.
            AudioController.Instance.PlayLoopSound (sound.name);

            if (mSpriteNames.Count > 1 && framesPerSecond > 0f)
            {
                // Frames advance at framesPerSecond: at 30 the step is about 0.033 s, so 0.05 s of
                // held time advances one frame and carries 0.017 s over.
                mDelta += RealTime.deltaTime;
                float rate = 1f / framesPerSecond;
                needShowResult = false;

                if (rate < mDelta)
                {
                    mDelta = (rate > 0f) ? mDelta - rate : 0f;

                    // Going past the last frame clamps to it and sets the result flag instead of
                    // starting over.
                    if (++mIndex >= mSpriteNames.Count)
                    {
                        mIndex = mSpriteNames.Count - 1;
                        needShowResult = true;

                    }

                    mSprite.sprite2D = mSpriteNames[mIndex];
                }
            }
        } else if (!mIsPressed && needShowResult)
        {
            Reset ();
            AudioController.Instance.StopLoopSound ();
            if (needShowResult)
            {
                ResultChooser.Instance.GenerateResult();
                needShowResult = false;
            }
        } else if (!mIsPressed && !needShowResult)
        {
            Reset ();
            AudioController.Instance.StopLoopSound ();
        }else if (mIsPressed && needShowResult)
        {
            AudioController.Instance.StopLoopSound ();
        }
    }
}
