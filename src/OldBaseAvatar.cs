using UnityEngine;
using System.Collections;

/// <summary>
/// Animates a character from a single sheet texture loaded from Resources, cut into 3 columns by 4
/// rows of equal frames. Down, left and up each have their own row, and right is drawn as left
/// mirrored on the x axis. loadPic slices the sheet, shares the sprites between instances through a
/// static cache keyed by picture name, and starts playback. Update then picks the frame set for the
/// current direction and steps through it at framerate frames per second, while UpdateSprite draws
/// each frame and starts a one-shot jump tween.
/// </summary>
public class OldBaseAvatar : BaseMonoBehaviour
{
	//武将图片名
	public string picName;
	//动作转圈
	public bool mTurnRound;
	public bool alwaysTurnRound;
	//是否显示阴影
	public UISprite shadow;
	//是否跳起
	public bool showJump;
	private bool jumping;
	private TweenPosition jumpUp;
	//上下左右帧
	public Sprite[] frames;
	//展示帧
	private Sprite[] showFrames;
	public Sprite[] down;
	public Sprite[] left;
	public Sprite[] up;
	//转圈状态下标
	
	private int turnIndex;
	//转圈前的帧率
	private int turnFramerate;
	public bool ignoreTimeScale = true;
	public bool loop = true;
	//人物动作
	public enum Action{
		up,
		down,
		left,
		right
	}
	
	[SerializeField] protected int framerate = 10;
	
	//动作
	[SerializeField]
	public Action state = Action.down;
	//转圈动作   关系到左右动作,三个动作完成后,除左右是镜像动作外,上下为一组动作,要交替转换
	private Action turnState = Action.right;
	private Action[] turnRound = new Action[]{ Action.down, Action.left, Action.up };
	private Action cState;
	
	[HideInInspector] public float bounce = -0.8f;
	[HideInInspector] public float vx = -100f;
	[HideInInspector] public float vy = -100f;
	
	private UnityEngine.SpriteRenderer mUnitySprite;
	private UI2DSprite mNguiSprite;
	int mIndex = 0;
	float mUpdate = 0f;
	//是否显示影子
	public bool showShadow = true;
	//图片宽度
	public int picWidth = 68;
	//图片高度
	public int picHeight = 68;
	private Texture2D texture2d;
	private const int rowCount = 4;
	private const int colCount = 3;


	/// <summary>
	/// Shared by every avatar: cache maps a picture name to its 12 sliced sprites, and cacheTime
	/// holds when that name was first sliced; a cache hit does not refresh the time.
	/// </summary>
	static Hashtable cache = new Hashtable();
	static Hashtable cacheTime = new Hashtable();

	/// <summary>
	/// Is the animation playing?
	/// </summary>
	
	public bool isPlaying {
		get { return enabled; }
	}

	/// <summary>
	/// How many frames are played per second.
	/// </summary>
	
	public int framesPerSecond {
		get { return framerate; }
		set { framerate = value; }
	}


	/// <summary>
	/// Play the sprite animation.
	/// </summary>
	
	public void Play () {
		if (showFrames == null || showFrames.Length <= 0) return;
		
		// A stopped, non-looping animation is rewound only when the next step would leave the
		// range, so it restarts from frame 0, or from the last frame when framerate is negative.
		if (!enabled && !loop) {
			// If the animation is not going to loop, then 
			int newIndex = framerate > 0 ? mIndex + 1 : mIndex - 1;
			if (newIndex < 0 || newIndex >= showFrames.Length)
				mIndex = framerate < 0 ? showFrames.Length - 1 : 0;
		}
		enabled = true;
		UpdateSprite();
	}

	/// <summary>
	/// Pause the sprite animation.
	/// </summary>
	
	public void Pause () { enabled = false; }

	/// <summary>
	/// Reset the animation to its beginning.
	/// </summary>
	
	public void ResetToBeginning () {
		mIndex = framerate < 0 ? showFrames.Length - 1 : 0;
		UpdateSprite();
	}
	
	void Start(){
		jumpUp = GetComponent<TweenPosition>();
		if(!string.IsNullOrEmpty(picName)){
			loadPic(picName);
		}
	}
	public void loadPic(string picStr){
		
		if (string.IsNullOrEmpty(picStr)) {
			picStr = "11000001";
		}
		picName = picStr;
		texture2d = Resources.Load<Texture2D>(picStr);
		if(texture2d == null){
			Debug.Log("Texture2d Role error:" + picName);
			return;
		}
		picWidth = texture2d.width / colCount;
		picHeight = texture2d.height / rowCount;

		UI2DSprite uiSprite= GetComponent<UI2DSprite>();
		uiSprite.width = picWidth;
		uiSprite.height = picHeight;
		
		frames = new Sprite[rowCount * colCount];
		down = new Sprite[colCount];
		left = new Sprite[colCount];
		up = new Sprite[colCount];
		Sprite[] sp = (Sprite[])cache[picName];
		int i = 0;
		// Texture rows count from the bottom in pixel space: row 0 fills up, row 2 left and row 3
		// down, while row 1 is kept only in frames.
		for(int j = 0;j < rowCount;j ++){
			for(int k = 0;k < colCount;k ++){
				if(sp != null){
					frames[i] = sp[i];
				}else{
					frames[i] = DePackTexture(k, j);
					frames[i].name = picStr + "_" + i;
				}
				switch (j) {
				case 0:
					up[k] = frames[i];
					break;
				case 2:
					left[k] = frames[i];
					break;
				case 3:
					down[k] = frames[i];
					break;
				default:
					break;
				}
				i ++;
			}
		}
		// A name found in the cache but evicted here is not re-added below, so the next load of it
		// slices the sheet again.
		checkMomery();
		if(sp == null){
			cache.Add(picName, frames);
			cacheTime.Add(picName, Time.realtimeSinceStartup);
		}
		if(shadow){
			shadow.gameObject.SetActive(showShadow);
		}
		Play();
	}
	
	private static void checkMomery(){
		float minutes = 5;
		string deletePicKey = string.Empty;
		// Stops at the first entry older than 300 seconds, so each call removes at most one.
		// Removal waits until after the loop because a Hashtable cannot change while it is being
		// enumerated.
		foreach(string key in cache.Keys){
			float time = (float)cacheTime[key];
			float picTime = Time.realtimeSinceStartup - time;
			if(picTime > minutes * 60){
				deletePicKey = key;
				break;
			}
		}
		if(!string.IsNullOrEmpty(deletePicKey)){
			cache.Remove(deletePicKey);
			cacheTime.Remove(deletePicKey);
		}
	}
	private Sprite DePackTexture(int i, int j){
		int startX = i * picWidth;
		int startY = j * picHeight;
		
		
		// Copies the frame pixel by pixel, so the sheet must be readable on the CPU; e.g. column
		// 2, row 1 of 68-pixel frames starts at x 136, y 68.
		Texture2D temp = new Texture2D(picWidth, picHeight, TextureFormat.ARGB32, false);
		for (int y = startY; y < startY + picHeight; y++) {
			for (int x = startX; x < startX + picWidth; x++) {
				temp.SetPixel(x - startX, y - startY, texture2d.GetPixel(x, y));
			}
		}
		temp.Apply();
		return Sprite.Create(temp, new Rect(0f , 0f, picWidth, picHeight), new Vector2(0.5f, 0.5f));
	}
	/// <summary>
	/// Advance the sprite animation process.
	/// </summary>
	
	void Update ()
	{
		showFrames = getShowFrame(mTurnRound? turnState:state);
		if (showFrames == null || showFrames.Length == 0)
			enabled = false;
		else if (framerate != 0) {
			
			float delta = ignoreTimeScale ? RealTime.time : Time.time;
			
			// mUpdate holds the time the next frame is due, set by UpdateSprite one period ahead,
			// e.g. 0.1 seconds at 10 frames per second.
			if (mUpdate < delta) {
				mUpdate = delta;
				
				int newIndex = framerate > 0 ? mIndex + 1 : mIndex - 1;
				// During a spin the index is forced past the end, so every tick counts as running
				// out, changes direction and wraps to frame 0.
				newIndex = mTurnRound ? showFrames.Length : newIndex;

				bool outFrame = newIndex < 0 || newIndex >= showFrames.Length;
				
				if (!loop && outFrame) {
					enabled = false;
					return;
				}
				//处理转圈动作
				if(outFrame && mTurnRound){
					if(turnState == Action.right){
						// Starting at -1 makes the first increment land on index 0, so down is
						// shown for two ticks before left and up. The increment that reaches 3
						// ends the spin.
						turnIndex = -1;
						turnState = turnRound[0];
						// Slows the spin: 10 fps becomes 8, and the rate before the spin is put
						// back at the end.
						turnFramerate = framerate;
						framerate = (int)(framerate * 0.8);
					}else{
						if(turnIndex < turnRound.Length){
							turnIndex++;
						}
						if(turnIndex == turnRound.Length){
							if(!alwaysTurnRound)mTurnRound = false;
							turnState = Action.right;
							framerate = turnFramerate;
							turnRoundEnd();
							
						}else{
							turnState = turnRound[turnIndex];
						}
					}
				}
				mIndex = NGUIMath.RepeatIndex(newIndex, showFrames.Length); //循环帧
				UpdateSprite();
			}
		}
	}
	
	/// <summary>
	/// 通过动作获取对应的显示帧
	/// </summary>
	/// <returns>The show frame.</returns>
	/// <param name="sState">State.</param>
	private Sprite[] getShowFrame(Action sState){
		cState = sState;
		Sprite[] sFrames;
		switch (sState) {
		case Action.down:
			sFrames = down;
			break;
		case Action.left:
		case Action.right:
			sFrames = left;
			break;
		case Action.up:
			sFrames = up;
			break;
		default:
			return getShowFrame(sState);
		}
		return sFrames;
	}
	void UpdateSprite(){
		if(mUnitySprite == null && mNguiSprite == null){
			mUnitySprite = GetComponent<UnityEngine.SpriteRenderer>();
			mNguiSprite = GetComponent<UI2DSprite>();
			if(mUnitySprite == null && mNguiSprite == null){
				enabled = false;
				return;
			}
		}
		
		float time = ignoreTimeScale ? RealTime.time : Time.time;
		
		if (framerate != 0)
			mUpdate = time + Mathf.Abs(1f / framerate);
		
		if(mUnitySprite != null){
			mUnitySprite.sprite = showFrames[mIndex];
		}else if(mNguiSprite != null){
			mNguiSprite.nextSprite = showFrames[mIndex];
		}
		if(mNguiSprite != null){
			// Right reuses the left frames, so flipping x here is what turns them the other way.
			mNguiSprite.transform.localScale = cState == Action.right? new Vector2(-1, 1):new Vector2(1, 1);
		}
		// showJump is a one-shot request cleared on every draw, and jumping blocks a new jump
		// until jumpEnd is called.
		if(showJump){
			if(jumpUp != null && !jumping){
				jumpUp.ResetToBeginning();
				jumpUp.enabled = true;
				jumpUp.PlayForward();
				jumping = true;
				
				if(shadow != null){
					TweenScale ts = shadow.GetComponent<TweenScale>();
					ts.ResetToBeginning();
					ts.enabled = true;
					ts.PlayForward();
				}
			}
			showJump = false;
		}	
	}
	
	public void jumpEnd(){
		jumping = false;
	}
	private void turnRoundEnd(){

	}
}
