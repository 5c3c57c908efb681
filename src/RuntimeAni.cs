/*
 * Plays a sprite-sheet frame animation on a SpriteRenderer. init stores the grid size, frame count
 * and interval, then sets path, which calls load. load takes the texture from a static cache
 * shared by every instance and points _spriteList at the shared sprite list for that path. Update
 * moves one frame forward each time duration seconds pass. Setting currentFrame cuts out the
 * sprite for that frame when it is first needed and assigns it to the renderer, and removeAllTexs
 * empties both shared caches.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 在运行时播放帧动画
/// 帧动画的图集已经做了格式要求
/// 水平对齐，垂直对齐，四点对齐，不丢格子，全挨着
/// </summary>
public class RuntimeAni : MonoBehaviour
{
    /// <summary>
    /// Backing field for path; it is only written through the path setter, so every change goes
    /// through load.
    /// </summary>
    string _path;

    [HideInInspector]
    public int rowNum = 4;

    [HideInInspector]
    public int colNum = 4;

    [HideInInspector]
    public float duration = 1.0f;//每帧间隔时长（秒）

    [HideInInspector]
    public int frameNum = 3;//总共有的帧数

    int _frameIndex;//当前是第几帧
    Texture2D _tex;
    static Dictionary<string, Texture2D> _texDic = new Dictionary<string, Texture2D>();//静态的字典，所有的RuntimeAni都共享
    /// <summary>
    /// Cut-out sprites per path, shared across instances; the key is the path alone, so sprites cut
    /// with one instance's grid are reused by any other instance given the same path.
    /// </summary>
    static Dictionary<string, List<Sprite>> _spriteDic = new Dictionary<string, List<Sprite>>();
    List<Sprite> _spriteList=new List<Sprite>();

    public bool loop = true;

    public SpriteRenderer render;
    string path
    {
        get
        {
            return _path;
        }
        set
        {
            // load runs only when the path changes, so calling init again with the same path keeps
            // the current frame and timer.
            if (_path != value)
            {
                _path = value;
                load();
            }
        }
    }

    /// <summary>
    /// Loads a texture at most once per path and also makes sure a sprite list exists for it,
    /// because load indexes _spriteDic[path] directly.
    /// </summary>
    static Texture2D getTexByPath(string p)
    {
        if (!_texDic.ContainsKey(p))
        {
            _texDic[p] = TResources.loadTexture2D(p, "png");
        }
        if (!_spriteDic.ContainsKey(p))
        {
            _spriteDic[p] = new List<Sprite>();
        }
        return _texDic[p];
    }

    /// <summary>
    /// 也要写死，每种策略动画的图片是固定的
    /// </summary>
    /// <param name="path"></param>
    /// <param name="frameW"></param>
    /// <param name="frameH"></param>
    /// <param name="frameTotal"></param>
    /// <param name="duration"></param>
    public void init(
        string path,
        int frameW,// unity列数
        int frameH, // unity行数
        int frameTotal,
        float duration // unity时间
    )
    {
        colNum = frameW;
        rowNum = frameH;
        frameNum = frameTotal;
        this.duration = duration;
        // Path is set last because load shows frame 0 at once, and cutting that frame reads colNum
        // and rowNum, which must already be updated.
        this.path = path;
    }

#region 不需要设置
    void Awake()
    {
        if (render == null)
        {
            // When no renderer is assigned in the inspector, the SpriteRenderer on the same
            // GameObject is used.
            render = GetComponent<SpriteRenderer>();
        }
    }
    void Start()
    {

    }

    /// <summary>
    /// 动态加载
    /// </summary>
    void load()
    {
        _tex = RuntimeAni.getTexByPath(path);
        // Same list object as in the cache, so sprites added by getSpriteByIndex are stored for
        // later instances too.
        _spriteList = _spriteDic[path];
        // Restarts the interval timer and shows frame 0 immediately instead of waiting one
        // duration.
        _lastTime = Time.time;
        currentFrame = 0;
    }
    Sprite getSpriteByIndex(int dex)
    {
        // New sprites are appended, so list position equals frame index only because frames are
        // first requested in order from 0 upward, which nextFrame's step of one keeps.
        if (dex >= _spriteList.Count)
        {
			// Pivot at the bottom centre of each frame.
			Sprite sprite = Sprite.Create(_tex, getRectByIndex(dex), new Vector2(0.5f, 0));
            _spriteList.Add(sprite);
        }
        return _spriteList[dex];
    }
    /// <summary>
    /// 将数量信息，转为纹理图的坐标信息
    /// </summary>
    /// <param name="dex">第几个</param>
    /// <returns></returns>
    Rect getRectByIndex(int dex)
    {
        
        // Integer division: a 512x512 texture with 4x4 cells gives 128x128 frames. For dex 5, row
        // = 1 and col = 1, then the row flips to 4-1-1 = 2, so the rect is (128, 256, 128, 128).
        // Frames count left to right from the top row.
        int frameWidth = _tex.width / colNum;//小图片的宽度
        int frameHeight = _tex.height / rowNum;
        //unity 是从左下角开始计数，左下角的号是1,0
        int row = dex / colNum;
        int col = dex - row*colNum;

        //反转行，只有这样才符合上面的说法
        //从左下角开始数
        row = rowNum - 1 - row;
        return new Rect(col*frameWidth, row*frameHeight, frameWidth, frameHeight);
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing plays until init has loaded a texture.
        if (_tex == null)
        {
            return;
        }
        // At most one frame per Update, and the timer resets to now rather than adding duration,
        // so a long hitch delays the animation instead of skipping frames.
        if (Time.time - _lastTime >= duration)
        {
            _lastTime = Time.time;
            nextFrame();
        }
    }
#endregion

    float _lastTime;
    void nextFrame()
    {
        _frameIndex++;
        // Without loop the last frame is held, and its sprite is assigned again on every later
        // interval.
        if (_frameIndex >= frameNum)
        {
            if (loop)
            {
                _frameIndex = 0;
            }
            else
            {
                _frameIndex = frameNum-1;
            }

        }
        currentFrame = _frameIndex;
        
    }
    int currentFrame
    {
        get
        {
            return _frameIndex;
        }
        set
        {
            _frameIndex = value;
            render.sprite = getSpriteByIndex(_frameIndex);
        }
    }

    void OnDestroy()
    {
        _spriteList = null;
        _tex = null;
    }

    /// <summary>
    /// Replaces both dictionaries; running instances keep their own _tex and _spriteList
    /// references. UnloadUnusedAssets can free only what nothing references any more.
    /// </summary>
    public static void removeAllTexs()
    {
        _texDic = new Dictionary<string, Texture2D>();
        _spriteDic = new Dictionary<string, List<Sprite>>();
        Resources.UnloadUnusedAssets();
    }

}
