using RENLAVO;
using UnityEngine;

/// <summary>
/// The player's state for the whole session: scores, coins, rank, fuel, snake speed, the game
/// state and the settings. Plain memory, not saved: a new instance is a new player.
/// </summary>
public class GamePref
{
    /// <summary>
    /// The one player. The host may assign a new instance to start over.
    /// </summary>
    public static GamePref sInstance = new GamePref();

    /// <summary>
    /// Where a run stands. StartGame while the track is built and during the intro, PlayGame while
    /// the snake runs, PauseGame on the pause screen, GameOver after a death.
    /// </summary>
    public enum GameState
    {
        StartGame,
        PlayGame,
        PauseGame,
        GameOver
    }

    /// <summary>
    /// Whether a jump or sideways jump is under way. SlideState blocks a second one until the
    /// snake sets it back to None.
    /// </summary>
    public enum SlideType
    {
        None,
        SlideState
    }

    #region 分数
    /// <summary>
    /// 本局的分数(距离)
    /// </summary>
    public int mNowScore = 0;
    /// <summary>
    /// 最高分
    /// </summary>
    public int mBestScore = 0;
    /// <summary>
    /// 金币数
    /// </summary>
    public int mCoinCount = 0;
    /// <summary>
    /// 段位索引, -1 means no rank yet; 0 to 7 index the ranks of GameData.mDuan1 to mDuan7.
    /// </summary>
    public int mDuanIndex = -1;
    /// <summary>
    /// 复活需要的金币数, doubled after each revive with coins.
    /// </summary>
    public int mResurrectionCoinCount = 100;
    #endregion

    #region 蛇
    /// <summary>
    /// 蛇身体的节数, the head counts as one.
    /// </summary>
    public int mSnakeBodyCount = 1;
    /// <summary>
    /// 油量 from 0 to 100. A float, so mOilMassNumber / 100 fills the fuel bar; it only moves in
    /// whole units so the checks for exactly 10 and 0 still hold.
    /// </summary>
    public float mOilMassNumber = 100;
    /// <summary>
    /// 蛇移动速度 (track points per second).
    /// </summary>
    public float mSnakeMoveSpeed = 5f;
    /// <summary>
    /// 蛇走一个轨迹点的时间, 1 / mSnakeMoveSpeed.
    /// </summary>
    public float mSnakeMoveTime = 0.2f;
    /// <summary>
    /// 每加一分的时间
    /// </summary>
    public float mAddScoreTime = 0.5f;
    #endregion

    #region 状态
    public GameState mGameState = GameState.StartGame;
    public SlideType mSlideType = SlideType.None;
    /// <summary>
    /// 左倾按钮按下
    /// </summary>
    public bool mIsLeftTiltButtonClick = false;
    /// <summary>
    /// 右倾按钮按下
    /// </summary>
    public bool mIsRightTiltButtonClick = false;
    /// <summary>
    /// 是否第一次玩: the first run is the tutorial; its end clears this.
    /// </summary>
    public bool mIsFirstPlay = true;
    /// <summary>
    /// 是否死亡过: set by the game-over screen, read by the main menu to update the rank.
    /// </summary>
    public bool mHaveDeath = false;
    /// <summary>
    /// 本局是否已经显示过油的提示
    /// </summary>
    public bool mHaveShowOilTipe = false;
    #endregion

    #region 设置
    /// <summary>
    /// 音乐开关
    /// </summary>
    public bool mIsPlayAudio = true;
    /// <summary>
    /// 是否显示中文, from the device language.
    /// </summary>
    public bool mIsShowChinese;
    /// <summary>
    /// 是否有广告: true unless the remove-ads purchase was made.
    /// </summary>
    public bool mHaveAds;
    #endregion

    public GamePref()
    {
        SystemLanguage language = Application.systemLanguage;
        mIsShowChinese = language == SystemLanguage.Chinese
            || language == SystemLanguage.ChineseSimplified
            || language == SystemLanguage.ChineseTraditional;
        mHaveAds = !DDAd.IsNoAd();
    }
}
