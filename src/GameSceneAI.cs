/*
 * Runs the in-game HUD for one round: it resets the shared GamePref values when the scene starts,
 * then on each frame in the PlayGame state it drains oil and adds score on two separate timers.
 * Oil drops by one every half second; at 10 it plays a two-second warning blink, and at 0 it ends
 * the round and pushes the Failed scene. Each score tick also checks whether a new rank badge
 * should pop up. Coin text is refreshed through a DDEvent listener. Other scripts reach the UI
 * root, finger guide and test objects through getters, and call the tip, panel and oil-bar methods
 * directly.
 */
using UnityEngine;
using RENLAVO;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class GameSceneAI : MonoBehaviour
{
	//Coin相关
	[SerializeField]
	private Text mCoinCount;
	//分数相关
	[SerializeField]
	private Text[] mScore;
	/// <summary>
	/// Two labels are used: index 0 holds the text with an "m" suffix and index 1 holds the plain
	/// number, chosen by GamePref.sInstance.mIsShowChinese. The same indexing applies to
	/// mBestScore.
	/// </summary>
	[SerializeField]
	private Text[] mBestScore;
	/// <summary>
	/// With the mIsShowChinese flag set, indexes 1 to 3 are shown; otherwise only index 0 is shown.
	/// </summary>
	[SerializeField]
	private GameObject[] mBestScoreIcon;

	/// <summary>
	/// Index 0 is a white image and index 1 a green image whose fillAmount shows the oil level.
	/// Both blink during the low-oil warning.
	/// </summary>
	[SerializeField]
	private GameObject[] mGameSceneOilDrumFrontGround;
	//计时器
	private float mTimer;

	/// <summary>
	/// Seconds since the last score tick, compared against GamePref.sInstance.mAddScoreTime, which
	/// InitScene sets to 0.5.
	/// </summary>
	private float mScoreTimer;
	[SerializeField]
	private GameObject mUIParent;
	[SerializeField]
	private GameObject mSnakeParent;
	[SerializeField]
	private GameObject mFingerGuide;
	[SerializeField]
	private GameObject mShowWardTipe;
	[SerializeField]
	private Sprite[] mChineseShowWardTipe;
	[SerializeField]
	private Sprite[] mEnglishShowWardTipe;
	[SerializeField]
	private GameObject mGameSceneOilDrum;
	[SerializeField]
	private GameObject mGameSceneOilTipe;
	/// <summary>
	/// These objects are enabled in InitScene. Their raycast blocking depends on whether this is
	/// the first play, and their DDPosition offset depends on whether ads are shown.
	/// </summary>
	[SerializeField]
	private GameObject[] mGameSceneTestGameObject;
	[SerializeField]
	public Text mDeathText;
	public Text mTriggerMapKneck;

	[SerializeField]
	private GameObject mGameScenePanel;

	[SerializeField]
	private GameObject mGameSceneDuanTipe;

	[SerializeField]
	private GameObject mGameSceneDuan;
	[SerializeField]
	private Sprite[] mGameSceneDuanSprites;

	/// <summary>
	/// Set while the rank badge's halo is fully shown, so Update spins it; cleared when the halo's
	/// fade-out finishes.
	/// </summary>
	private bool mIsGameSceneDuanTipeRotate;

	//初始化事件
	private void Awake()
	{
		// Registered in Awake, before Start runs InitScene, so a coin change raised during the
		// round updates mCoinCount.
		DDEvent.AddListener(this, GameEventType.ChangeCoin_修改金币的个数, ChangeCoin);
	}

	//初始化脚本
	private void Start()
	{
		InitScene();
	}

	private void Update()
	{
		// Turns 3 degrees per frame, so the spin speed follows the frame rate.
		if (mIsGameSceneDuanTipeRotate)
		{
			mGameSceneDuanTipe.transform.Rotate(new Vector3(0, 0, -3));
		}
		// Every timer below runs only in PlayGame, so setting GameOver at zero oil stops both the
		// oil drain and scoring.
		if (GamePref.sInstance.mGameState == GamePref.GameState.PlayGame)
		{
			mTimer += Time.deltaTime;
			// One oil unit is used per half second. From the 100 set in InitScene, the warning
			// fires after about 45 seconds and the round ends after about 50.
			if (mTimer > 0.5f)
			{
				mTimer = 0;
				GamePref.sInstance.mOilMassNumber--;
				// Matches only the tick that lands exactly on 10, so the warning plays once per
				// round.
				if (GamePref.sInstance.mOilMassNumber == 10)
				{
					GamePool.SpawnPlayAudio_没有油的警报声音(this);//添加没有油的声音
					mGameSceneOilDrum.SetActive(true);
					mGameSceneOilDrum.GetComponent<Image>().color = new Color(1, 1, 1, 1);
					// Every blinking tween gets id 330 so that DOTween.Pause(330) can stop them
					// all at once. The Yoyo loop fades between opaque and clear every second.
					mGameSceneOilDrum.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 1).SetLoops(-1, LoopType.Yoyo).SetId(330);
					mGameSceneOilDrumFrontGround[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
					mGameSceneOilDrumFrontGround[0].GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 1).SetLoops(-1, LoopType.Yoyo).SetId(330);
					mGameSceneOilDrumFrontGround[1].GetComponent<Image>().color = new Color(89f / 255, 224f / 255, 46f / 255, 1);
					mGameSceneOilDrumFrontGround[1].GetComponent<Image>().DOColor(new Color(89f / 255, 224f / 255, 46f / 255, 0), 1).SetLoops(-1, LoopType.Yoyo).SetId(330);
					mSnakeParent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().ShowGameSceneDuanTipe();
					// After two seconds the blink is paused and both bar images get their full
					// alpha back, so the bar stays visible while the drum icon hides.
					this.DelayCall(2, () =>
					{//没有油的警报消失
						DOTween.Pause(330);
						mGameSceneOilDrum.SetActive(false);
						mGameSceneOilDrumFrontGround[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
						mGameSceneOilDrumFrontGround[1].GetComponent<Image>().color = new Color(89f / 255, 224f / 255, 46f / 255, 1);
						mSnakeParent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().HideGameSceneDuanTipe();
					});
				}
				// Zero oil ends the round. All tweens are killed, the HUD is hidden, the state
				// becomes GameOver, and the snake body is cut before the camera shakes.
				if (GamePref.sInstance.mOilMassNumber == 0)
				{//游戏结束
					mGameSceneOilDrumFrontGround[1].GetComponent<Image>().fillAmount = 0;
					DDLog.Log("油没了，死亡");
					DG.Tweening.DOTween.KillAll();
					mUIParent.SetActive(false);
					GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
					mSnakeParent.GetComponent<SnakeParent>().CutAllSnakeBody();
					// The tree environment is found by name and may be missing, so its camera is
					// stopped only when the object exists.
					GameObject tree = GameObject.Find("GameSceneBgTreeEnvironment");
					if (tree != null)
					{
						tree.GetComponent<GameSceneBgTreeEnvironment>().CameraStop();
					}
					//游戏角色相机抖动
					mSnakeParent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().SnakeDeathCameraEffect(0);

					// Looks through every loaded scene so that Failed is pushed only once, even if
					// another path has already loaded it.
					bool noFailedScene = true;
					for (int i = 0; i < SceneManager.sceneCount; i++)
					{
						if (SceneManager.GetSceneAt(i).name == "Failed")
						{
							noFailedScene = false;
							break;
						}
					}
					if (noFailedScene)
					{
						DDLoadLevel.PushScene("Failed");
					}
				}
				else
				{
					mGameSceneOilDrumFrontGround[1].GetComponent<Image>().fillAmount = GamePref.sInstance.mOilMassNumber / 100;
				}
			}
			// Score runs on its own timer, separate from the oil timer, so changing mAddScoreTime
			// alters scoring speed without changing how fast oil drains.
			mScoreTimer += Time.deltaTime;
			if (mScoreTimer > GamePref.sInstance.mAddScoreTime)
			{
				mScoreTimer = 0;
				AddScore();
				// Runs after AddScore, so the rank check sees the score that was just raised.
				ShowGameSceneDuanTipe();
			}
		}
	}

	//初始化场景
	private void InitScene()
	{
		// The event payload is ignored, so null is enough to show the current coin count.
		ChangeCoin(null);
		// On the first play the test objects stop catching raycasts, so touches reach whatever is
		// beneath them; on later plays they block input again.
		if (GamePref.sInstance.mIsFirstPlay)
		{
			for (int i = 0; i < mGameSceneTestGameObject.Length; i++)
			{
				mGameSceneTestGameObject[i].GetComponent<Image>().raycastTarget = false;
			}
		}
		else
		{
			for (int i = 0; i < mGameSceneTestGameObject.Length; i++)
			{
				mGameSceneTestGameObject[i].GetComponent<Image>().raycastTarget = true;
			}
		}
		// Resets the shared round values that Update and other scripts read. Oil must start at 100
		// for the 10 and 0 checks in Update to fire.
		GamePref.sInstance.mNowScore = 0;
		GamePref.sInstance.mOilMassNumber = 100;
		GamePref.sInstance.mSnakeMoveSpeed = 5f;
		GamePref.sInstance.mSnakeMoveTime = 0.2f;
		GamePref.sInstance.mAddScoreTime = 0.5f;
		// Objects are placed 50 units up when ads are present and 90 units down when they are not.
		if (GamePref.sInstance.mHaveAds)
		{
			for (int i = 0; i < mGameSceneTestGameObject.Length; i++)
			{
				mGameSceneTestGameObject[i].GetComponent<DDPosition>().offsetY = 50;
			}
		}
		else
		{
			for (int i = 0; i < mGameSceneTestGameObject.Length; i++)
			{
				mGameSceneTestGameObject[i].GetComponent<DDPosition>().offsetY = -90;
			}
		}
		for (int i = 0; i < mGameSceneTestGameObject.Length; i++)
		{
			mGameSceneTestGameObject[i].SetActive(true);
		}
		// Shows only the label set that matches the language, so AddScore can write to the same
		// index later.
		if (GamePref.sInstance.mIsShowChinese)
		{
			mScore[1].transform.parent.gameObject.SetActive(true);
			mBestScore[1].transform.parent.gameObject.SetActive(true);
			mBestScoreIcon[1].SetActive(true);
			mBestScoreIcon[2].SetActive(true);
			mBestScoreIcon[3].SetActive(true);
			mScore[1].text = GamePref.sInstance.mNowScore.ToString();
			mBestScore[1].text = GamePref.sInstance.mBestScore.ToString();
		}
		else
		{
			mScore[0].transform.parent.gameObject.SetActive(true);
			mBestScore[0].transform.parent.gameObject.SetActive(true);
			mBestScoreIcon[0].SetActive(true);
			mScore[0].text = GamePref.sInstance.mNowScore + "m";
			mBestScore[0].text = GamePref.sInstance.mBestScore + "m";
		}
	}

	/// <summary>
	/// Called through the ChangeCoin event and once from InitScene. It only copies
	/// GamePref.sInstance.mCoinCount into the text.
	/// </summary>
	public void ChangeCoin(object data)
	{
		mCoinCount.text = GamePref.sInstance.mCoinCount.ToString();
	}

	/// <summary>
	/// Raises the current score by one and refreshes the labels. The best label shows whichever is
	/// higher, the current score or the stored best, but GamePref.sInstance.mBestScore itself is
	/// not written here.
	/// </summary>
	public void AddScore()
	{
		GamePref.sInstance.mNowScore++;
		if (GamePref.sInstance.mIsShowChinese)
		{
			mScore[1].text = GamePref.sInstance.mNowScore.ToString();
			if (GamePref.sInstance.mNowScore > GamePref.sInstance.mBestScore)
			{
				mBestScore[1].text = GamePref.sInstance.mNowScore.ToString();
			}
			else
			{
				mBestScore[1].text = GamePref.sInstance.mBestScore.ToString();
			}
		}
		else
		{
			mScore[0].text = GamePref.sInstance.mNowScore + "m";
			if (GamePref.sInstance.mNowScore > GamePref.sInstance.mBestScore)
			{
				mBestScore[0].text = GamePref.sInstance.mNowScore + "m";
			}
			else
			{
				mBestScore[0].text = GamePref.sInstance.mBestScore + "m";
			}
		}

	}

	/// <summary>
	/// Lets other scripts refresh the oil bar's fill after they change the oil amount outside the
	/// half-second tick.
	/// </summary>
	public void ShowGameSceneOilDrumFrontGround()
	{
		mGameSceneOilDrumFrontGround[1].GetComponent<Image>().fillAmount = GamePref.sInstance.mOilMassNumber / 100;
	}

	public GameObject GetUIParent()
	{
		return mUIParent;
	}

	public GameObject GetFingerGuide()
	{
		return mFingerGuide;
	}

	//随机一句话
	public void ShowWardTipe()
	{
		if (GamePref.sInstance.mIsShowChinese)
		{
			// Scale and position are reset before each tween, so a new call restarts from full
			// size at y = -148. Over one second the tip shrinks to zero while rising to y = -100,
			// then hides.
			mShowWardTipe.transform.localScale = new Vector3(1, 1, 1);
			mShowWardTipe.transform.localPosition = new Vector3(0, -148, 0);
			mShowWardTipe.GetComponent<Image>().sprite = mChineseShowWardTipe[UnityEngine.Random.Range(0, 3)];
			mShowWardTipe.GetComponent<Image>().SetNativeSize();
			mShowWardTipe.SetActive(true);
			// Both tweens use id 500, so other code can address this tip's animation as one group.
			mShowWardTipe.transform.DOScale(new Vector3(0, 0, 0), 1).SetId(500);
			mShowWardTipe.transform.DOLocalMoveY(-100, 1).OnComplete(() =>
			{
				mShowWardTipe.SetActive(false);
			}).SetId(500);
		}
		else
		{
			mShowWardTipe.transform.localScale = new Vector3(1, 1, 1);
			mShowWardTipe.transform.localPosition = new Vector3(0, -148, 0);
			mShowWardTipe.GetComponent<Image>().sprite = mEnglishShowWardTipe[UnityEngine.Random.Range(0, 3)];
			mShowWardTipe.GetComponent<Image>().SetNativeSize();
			mShowWardTipe.SetActive(true);
			mShowWardTipe.transform.DOScale(new Vector3(0, 0, 0), 1).SetId(500);
			mShowWardTipe.transform.DOLocalMoveY(-100, 1).OnComplete(() =>
			{
				mShowWardTipe.SetActive(false);
			}).SetId(500);
		}
	}

	//UI闪烁
	public void ShowOilTipe()
	{
		DG.Tweening.DOTween.Pause(330);
		mGameSceneOilTipe.SetActive(true);
		mGameSceneOilTipe.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		mGameSceneOilTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 1).SetLoops(-1, LoopType.Yoyo).SetId(330);
		this.DelayCall(2, () =>
		{
			DG.Tweening.DOTween.Pause(330);
			mGameSceneOilTipe.SetActive(false);
		});
	}

	/// <summary>
	/// Fades the panel from clear black to opaque black over one second. It begins from clear on
	/// every call.
	/// </summary>
	public void ShowGameScenePanel()
	{
		mGameScenePanel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		mGameScenePanel.GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 1);
	}

	//显示段位的提示
	private void ShowGameSceneDuanTipe()
	{
		if(GamePref.sInstance.mNowScore> GamePref.sInstance.mBestScore)
		{
			// A badge appears only if GamePref.sInstance.mDuanIndex is below that badge's index.
			// For example, at a score of 3201 with mDuanIndex 4, sprite 6 shows; with mDuanIndex 6
			// it stays hidden.
			if (GamePref.sInstance.mNowScore == 3201)
			{
				if (GamePref.sInstance.mDuanIndex < 6)
				{
					mGameSceneDuan.GetComponent<Image>().sprite = mGameSceneDuanSprites[6];
					mGameSceneDuan.GetComponent<Image>().SetNativeSize();
					mGameSceneDuan.transform.localScale = new Vector3(0, 0, 0);
					mGameSceneDuanTipe.GetComponent<Image>().color = new Color(1, 1, 1, 0);
					// For half a second the badge grows from zero with an OutBack overshoot while
					// the halo fades in. The halo then spins for one second before both fade and
					// shrink over half a second. All of these tweens carry id 666.
					mGameSceneDuan.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack).SetId(666);
					mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
					{
						mIsGameSceneDuanTipeRotate = true;
						mGameSceneDuan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetDelay(1).SetId(666);
						mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f).SetDelay(1).OnComplete(()=> {
							mIsGameSceneDuanTipeRotate = false;
						}).SetId(666);
					}).SetId(666);
				}
			}
			else if (GamePref.sInstance.mNowScore == 2201)
			{
				if (GamePref.sInstance.mDuanIndex < 5)
				{
					mGameSceneDuan.GetComponent<Image>().sprite = mGameSceneDuanSprites[5];
					mGameSceneDuan.GetComponent<Image>().SetNativeSize();
					mGameSceneDuan.transform.localScale = new Vector3(0, 0, 0);
					mGameSceneDuanTipe.GetComponent<Image>().color = new Color(1, 1, 1, 0);
					mGameSceneDuan.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack).SetId(666);
					mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
					{
						mIsGameSceneDuanTipeRotate = true;
						mGameSceneDuan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetDelay(1).SetId(666);
						mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f).SetDelay(1).OnComplete(() => {
							mIsGameSceneDuanTipeRotate = false;
						}).SetId(666);
					}).SetId(666);
				}
			}
			else if (GamePref.sInstance.mNowScore == 1401)
			{
				if (GamePref.sInstance.mDuanIndex < 4)
				{
					mGameSceneDuan.GetComponent<Image>().sprite = mGameSceneDuanSprites[4];
					mGameSceneDuan.GetComponent<Image>().SetNativeSize();
					mGameSceneDuan.transform.localScale = new Vector3(0, 0, 0);
					mGameSceneDuanTipe.GetComponent<Image>().color = new Color(1, 1, 1, 0);
					mGameSceneDuan.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack).SetId(666);
					mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
					{
						mIsGameSceneDuanTipeRotate = true;
						mGameSceneDuan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetDelay(1).SetId(666);
						mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f).SetDelay(1).OnComplete(() => {
							mIsGameSceneDuanTipeRotate = false;
						}).SetId(666);
					}).SetId(666);
				}
			}
			else if (GamePref.sInstance.mNowScore == 801)
			{
				if (GamePref.sInstance.mDuanIndex < 3)
				{
					mGameSceneDuan.GetComponent<Image>().sprite = mGameSceneDuanSprites[3];
					mGameSceneDuan.GetComponent<Image>().SetNativeSize();
					mGameSceneDuan.transform.localScale = new Vector3(0, 0, 0);
					mGameSceneDuanTipe.GetComponent<Image>().color = new Color(1, 1, 1, 0);
					mGameSceneDuan.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack).SetId(666);
					mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
					{
						mIsGameSceneDuanTipeRotate = true;
						mGameSceneDuan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetDelay(1).SetId(666);
						mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f).SetDelay(1).OnComplete(() => {
							mIsGameSceneDuanTipeRotate = false;
						}).SetId(666);
					}).SetId(666);
				}
			}
			else if (GamePref.sInstance.mNowScore == 401)
			{
				if (GamePref.sInstance.mDuanIndex < 2)
				{
					mGameSceneDuan.GetComponent<Image>().sprite = mGameSceneDuanSprites[2];
					mGameSceneDuan.GetComponent<Image>().SetNativeSize();
					mGameSceneDuan.transform.localScale = new Vector3(0, 0, 0);
					mGameSceneDuanTipe.GetComponent<Image>().color = new Color(1, 1, 1, 0);
					mGameSceneDuan.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack).SetId(666);
					mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
					{
						mIsGameSceneDuanTipeRotate = true;
						mGameSceneDuan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetDelay(1).SetId(666);
						mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f).SetDelay(1).OnComplete(() => {
							mIsGameSceneDuanTipeRotate = false;
						}).SetId(666);
					}).SetId(666);
				}
			}
			else if (GamePref.sInstance.mNowScore == 201)
			{
				if (GamePref.sInstance.mDuanIndex < 1)
				{
					mGameSceneDuan.GetComponent<Image>().sprite = mGameSceneDuanSprites[1];
					mGameSceneDuan.GetComponent<Image>().SetNativeSize();
					mGameSceneDuan.transform.localScale = new Vector3(0, 0, 0);
					mGameSceneDuanTipe.GetComponent<Image>().color = new Color(1, 1, 1, 0);
					mGameSceneDuan.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack).SetId(666);
					mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
					{
						mIsGameSceneDuanTipeRotate = true;
						mGameSceneDuan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetDelay(1).SetId(666);
						mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f).SetDelay(1).OnComplete(() => {
							mIsGameSceneDuanTipeRotate = false;
						}).SetId(666);
					}).SetId(666);
				}
			}
			else if (GamePref.sInstance.mNowScore == 10)
			{
				// The lowest badge checks for mDuanIndex equal to 0 or -1 instead of using a
				// less-than test, so any other value below 0 does not show it.
				if (GamePref.sInstance.mDuanIndex == 0|| GamePref.sInstance.mDuanIndex == -1)
				{
					mGameSceneDuan.GetComponent<Image>().sprite = mGameSceneDuanSprites[0];
					mGameSceneDuan.GetComponent<Image>().SetNativeSize();
					mGameSceneDuan.transform.localScale = new Vector3(0, 0, 0);
					mGameSceneDuanTipe.GetComponent<Image>().color = new Color(1, 1, 1, 0);
					mGameSceneDuan.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack).SetId(666);
					mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
					{
						mIsGameSceneDuanTipeRotate = true;
						mGameSceneDuan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetDelay(1).SetId(666);
						mGameSceneDuanTipe.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f).SetDelay(1).OnComplete(() => {
							mIsGameSceneDuanTipeRotate = false;
						}).SetId(666);
					}).SetId(666);
				}
			}
		}
	}

	/// <summary>
	/// Hands out the array itself, so changes other scripts make to its entries act on the same
	/// objects InitScene set up.
	/// </summary>
	public GameObject[] GetGameSceneTestGameObject()
	{
		return mGameSceneTestGameObject;
	}
}
