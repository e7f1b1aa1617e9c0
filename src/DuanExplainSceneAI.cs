/*
 * Fills the rank-explanation screen from the stored scores and rank index. Start first runs
 * InitGameState, which may raise GamePref.sInstance.mDuanIndex based on the current or best score.
 * Only then does it run InitScene, which reads that index to pick the progress target, the medal
 * icon and the language-specific sprites. Reversing the order would show the index as it stood
 * before this score was counted. Every Image is reached by a fixed slot in
 * mDuanExplainSceneShowIcon.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuanExplainSceneAI : MonoBehaviour {

	/// <summary>
	/// Ten slots are read: slot 0 holds the title, slots 1 to 7 the medal names, slot 8 the current
	/// medal icon and slot 9 the current rank name. An array with fewer entries throws
	/// IndexOutOfRangeException in InitScene.
	/// </summary>
	[SerializeField]
	private GameObject[] mDuanExplainSceneShowIcon;
	/// <summary>
	/// The title array and the seven medal-name arrays are read at element 1 when Chinese is shown
	/// and at element 0 otherwise, so each needs at least two sprites.
	/// </summary>
	[SerializeField]
	private Sprite[] mDuanExplainSceneTitle;
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalName1;
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalName2;
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalName3;
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalName4;
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalName5;
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalName6;
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalName7;
	//段位显示设置
	[SerializeField]
	private Text mDuanExplainSceneLVName;
	[SerializeField]
	private Text mDuanExplainSceneBastSorce;
	[SerializeField]
	private GameObject mDuanExplainSceneBastSorceBar;
	/// <summary>
	/// The medal icon array and both rank-name arrays are indexed by mDuanIndex capped at 6, so
	/// each needs seven entries.
	/// </summary>
	[SerializeField]
	private Sprite[] mDuanExplainSceneMedalIcon;
	[SerializeField]
	private Sprite[] mDuanChineseExplainSceneLvNameSprites;
	[SerializeField]
	private Sprite[] mDuanExplainSceneLvNameSprites;

	// Use this for initialization
	void Start () {

		InitGameState();
		InitScene();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void InitScene()
	{
		// DuanScorce is the score target for the current index. Index k uses the threshold one
		// step above it (index 0 uses mDuan1, index 6 uses mDuan7), and index 7 uses a fixed
		// 420000. Any other index leaves it at 0.
		int DuanScorce = 0;
		switch(GamePref.sInstance.mDuanIndex)
		{
			case 0:
			DuanScorce=GameData.mDuan1;
			break;
			case 1:
			DuanScorce=GameData.mDuan2;
			break;
			case 2:
			DuanScorce=GameData.mDuan3;
			break;
			case 3:
			DuanScorce=GameData.mDuan4;
			break;
			case 4:
			DuanScorce=GameData.mDuan5;
			break;
			case 5:
			DuanScorce=GameData.mDuan6;
			break;
			case 6:
			DuanScorce=GameData.mDuan7;
			break;
			case 7:
			DuanScorce=420000;
			break;
			default:
			break;
		}
		// The bar follows the higher of the current and best scores, and a tie uses the best
		// score. Example: index 3 with a best score of 900 gives target mDuan4 = 1400, text
		// "(900/1400)" and fillAmount about 0.64. The 1.0f factor makes the division floating
		// point; integer division would give 0.
		if(GamePref.sInstance.mNowScore>GamePref.sInstance.mBestScore)
		{
			mDuanExplainSceneBastSorce.text = "("+GamePref.sInstance.mNowScore+"/"+DuanScorce+")";
			mDuanExplainSceneBastSorceBar.GetComponent<Image>().fillAmount=GamePref.sInstance.mNowScore*1.0f/DuanScorce;
			
		}else {
			mDuanExplainSceneBastSorce.text = "("+GamePref.sInstance.mBestScore+"/"+DuanScorce+")";
			mDuanExplainSceneBastSorceBar.GetComponent<Image>().fillAmount=GamePref.sInstance.mBestScore*1.0f/DuanScorce;
		}
		//段位图标显示
		if(GamePref.sInstance.mDuanIndex>6)
		{
			// Indexes above 6 share the last medal sprite, the same cap used for both rank-name
			// arrays below.
			mDuanExplainSceneShowIcon[8].GetComponent<Image>().sprite=mDuanExplainSceneMedalIcon[6];
		}else {
			mDuanExplainSceneShowIcon[8].GetComponent<Image>().sprite=mDuanExplainSceneMedalIcon[GamePref.sInstance.mDuanIndex];
		}
		
		// SetNativeSize after each sprite swap resizes the Image to that sprite's own pixel size.
		mDuanExplainSceneShowIcon[8].GetComponent<Image>().SetNativeSize();
		//段位名称图标显示
		if(GamePref.sInstance.mIsShowChinese)
		{
			if(GamePref.sInstance.mDuanIndex>6)
			{
				mDuanExplainSceneShowIcon[9].GetComponent<Image>().sprite=mDuanChineseExplainSceneLvNameSprites[6];
			}else {
			mDuanExplainSceneShowIcon[9].GetComponent<Image>().sprite=mDuanChineseExplainSceneLvNameSprites[GamePref.sInstance.mDuanIndex];
		}
			mDuanExplainSceneShowIcon[9].GetComponent<Image>().SetNativeSize();

			mDuanExplainSceneShowIcon[0].GetComponent<Image>().sprite=mDuanExplainSceneTitle[1];
			mDuanExplainSceneShowIcon[0].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[1].GetComponent<Image>().sprite=mDuanExplainSceneMedalName1[1];
			mDuanExplainSceneShowIcon[1].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[2].GetComponent<Image>().sprite=mDuanExplainSceneMedalName2[1];
			mDuanExplainSceneShowIcon[2].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[3].GetComponent<Image>().sprite=mDuanExplainSceneMedalName3[1];
			mDuanExplainSceneShowIcon[3].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[4].GetComponent<Image>().sprite=mDuanExplainSceneMedalName4[1];
			mDuanExplainSceneShowIcon[4].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[5].GetComponent<Image>().sprite=mDuanExplainSceneMedalName5[1];
			mDuanExplainSceneShowIcon[5].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[6].GetComponent<Image>().sprite=mDuanExplainSceneMedalName6[1];
			mDuanExplainSceneShowIcon[6].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[7].GetComponent<Image>().sprite=mDuanExplainSceneMedalName7[1];
			mDuanExplainSceneShowIcon[7].GetComponent<Image>().SetNativeSize();
			

		}else{
			if(GamePref.sInstance.mDuanIndex>6)
			{
				mDuanExplainSceneShowIcon[9].GetComponent<Image>().sprite=mDuanExplainSceneLvNameSprites[6];
			}else{
				mDuanExplainSceneShowIcon[9].GetComponent<Image>().sprite=mDuanExplainSceneLvNameSprites[GamePref.sInstance.mDuanIndex];
			}
			mDuanExplainSceneShowIcon[9].GetComponent<Image>().SetNativeSize();
			
			mDuanExplainSceneShowIcon[0].GetComponent<Image>().sprite=mDuanExplainSceneTitle[0];
			mDuanExplainSceneShowIcon[0].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[1].GetComponent<Image>().sprite=mDuanExplainSceneMedalName1[0];
			mDuanExplainSceneShowIcon[1].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[2].GetComponent<Image>().sprite=mDuanExplainSceneMedalName2[0];
			mDuanExplainSceneShowIcon[2].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[3].GetComponent<Image>().sprite=mDuanExplainSceneMedalName3[0];
			mDuanExplainSceneShowIcon[3].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[4].GetComponent<Image>().sprite=mDuanExplainSceneMedalName4[0];
			mDuanExplainSceneShowIcon[4].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[5].GetComponent<Image>().sprite=mDuanExplainSceneMedalName5[0];
			mDuanExplainSceneShowIcon[5].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[6].GetComponent<Image>().sprite=mDuanExplainSceneMedalName6[0];
			mDuanExplainSceneShowIcon[6].GetComponent<Image>().SetNativeSize();
			mDuanExplainSceneShowIcon[7].GetComponent<Image>().sprite=mDuanExplainSceneMedalName7[0];
			mDuanExplainSceneShowIcon[7].GetComponent<Image>().SetNativeSize();
		}

	}
	//初始化游戏状态
	private void InitGameState()
	{
		//如果当前分数比最好的成绩要好
		if (GamePref.sInstance.mNowScore>GamePref.sInstance.mBestScore)
		{
			//以当前成绩为标准
			if (GamePref.sInstance.mNowScore>GameData.mDuan7)
			{
				// Thresholds are checked from highest to lowest with strict greater-than, so the
				// first match is the highest rank passed. A score of 900 exceeds mDuan3 (800) but
				// not mDuan4 (1400), so it targets index 3. The inner check only ever raises the
				// stored index, so a lower score never lowers a rank already reached.
				if(GamePref.sInstance.mDuanIndex<7)
				GamePref.sInstance.mDuanIndex=7;
			}else if (GamePref.sInstance.mNowScore>GameData.mDuan6)
			{
				if(GamePref.sInstance.mDuanIndex<6)
				GamePref.sInstance.mDuanIndex=6;
			}else if (GamePref.sInstance.mNowScore>GameData.mDuan5)
			{
				if(GamePref.sInstance.mDuanIndex<5)
				GamePref.sInstance.mDuanIndex=5;
			}
			else if (GamePref.sInstance.mNowScore>GameData.mDuan4)
			{
				if(GamePref.sInstance.mDuanIndex<4)
				GamePref.sInstance.mDuanIndex=4;
			}
			else if (GamePref.sInstance.mNowScore>GameData.mDuan3)
			{
				if(GamePref.sInstance.mDuanIndex<3)
				GamePref.sInstance.mDuanIndex=3;
			}else if (GamePref.sInstance.mNowScore>GameData.mDuan2)
			{
				if(GamePref.sInstance.mDuanIndex<2)
				GamePref.sInstance.mDuanIndex=2;
			}
			else if (GamePref.sInstance.mNowScore>GameData.mDuan1)
			{
				if(GamePref.sInstance.mDuanIndex<1)
				GamePref.sInstance.mDuanIndex=1;
			}
			else
			{
				// A score at or below mDuan1, including exactly 200, targets index 0.
				if(GamePref.sInstance.mDuanIndex<0)
				GamePref.sInstance.mDuanIndex=0; 
			}
		}else{
			//以最佳成绩为标准
			if (GamePref.sInstance.mBestScore>GameData.mDuan7)
			{
				// This branch repeats the same ladder with mBestScore when the current score does
				// not beat it. Either way the index follows the higher of the two scores.
				if(GamePref.sInstance.mDuanIndex<7)
				GamePref.sInstance.mDuanIndex=7;
			}else if (GamePref.sInstance.mBestScore>GameData.mDuan6)
			{
				if(GamePref.sInstance.mDuanIndex<6)
				GamePref.sInstance.mDuanIndex=6;
			}else if (GamePref.sInstance.mBestScore>GameData.mDuan5)
			{
				if(GamePref.sInstance.mDuanIndex<5)
				GamePref.sInstance.mDuanIndex=5;
			}
			else if (GamePref.sInstance.mBestScore>GameData.mDuan4)
			{
				if(GamePref.sInstance.mDuanIndex<4)
				GamePref.sInstance.mDuanIndex=4;
			}
			else if (GamePref.sInstance.mBestScore>GameData.mDuan3)
			{
				if(GamePref.sInstance.mDuanIndex<3)
				GamePref.sInstance.mDuanIndex=3;
			}else if (GamePref.sInstance.mBestScore>GameData.mDuan2)
			{
				if(GamePref.sInstance.mDuanIndex<2)
				GamePref.sInstance.mDuanIndex=2;
			}
			else if (GamePref.sInstance.mBestScore>GameData.mDuan1)
			{
				if(GamePref.sInstance.mDuanIndex<1)
				GamePref.sInstance.mDuanIndex=1;
			}
			else
			{
				if(GamePref.sInstance.mDuanIndex<0)
				GamePref.sInstance.mDuanIndex=0; 
			}

		}
	}
}
