/*
 * Handles the UI button clicks of the main, game, pause, failed and rank-explanation screens. Each
 * public handler reads the clicked object from EventSystem.current.currentSelectedGameObject and
 * plays the button sound at its Transform. It then changes shared state in GamePref.sInstance,
 * opens or closes a scene through DDLoadLevel, or calls a scene controller that it finds by
 * hierarchy path. The audio buttons of three screens all go through AudioFun, which flips the
 * stored flag and refreshes the icon on the screen whose button was pressed. The rank screen is
 * pushed from several screens and closed by popping it.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
  void Start()
  {

  }
  void Update()
  {

  }
  //main主场景主场景
  public void OnMainSceneDuanButtonClick()
  {

    // currentSelectedGameObject is the button that raised this click, and the handlers dereference
    // it directly. Here it serves only as the position for the click sound.
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    DDLoadLevel.PushScene("DuanExplainScene");

  }
  public void OnMainSceneAudioButtonClick()
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    AudioFun(go);


  }
  public void OnMainSceneStartButtonClick()
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    // The state is written before LoadRoot, so it already reads StartGame when the game root
    // starts loading.
    GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
    DDLoadLevel.LoadRoot("Game 1");
  }
  private void ShareButtonFun()
  {
    DDShare.DoShareNative();
  }
  private void AppStoreButtonFun()
  {

    DDMoreApps.Open();
  }
  private void AppraiseButtonFun()
  {


    DDReview.Review评论评星();
  }
  private void CleanADSButtonFun(GameObject ago)
  {


    // If the no-ad purchase is already recorded, the method only shows a message and starts no
    // purchase.
    if (DDAd.IsNoAd())
    {

      DDMsg.msgBox("You aleady bought it.");
    }
    else
    {


      // The callback runs when the store answers. A non-empty errInfo ends it early, so the banner
      // is kept and the purchase flag is not set.
      DDIap.sInstance.Buy("item01", (aItemID, errInfo) =>
      {
        //下面调用是客户端的回调函数，所以我们有机会刷新客户端UI信息!
        if (!string.IsNullOrEmpty(errInfo))
        {
          //发生错误信息
          return;
        }
        DDMsg.msgBox("Now the ad removed forever.");
        DDAd.sInstance.BannerAdDestroy();
        DDAd.sInstance.SetBuyNoADSuccess(true);

      });
    }
  }



  private void faceBookButtonFun()
  {

    DDFacebook.OpenFacebookPage();
  }
  private void TwitterButtonFun()
  {



    DDTwiter.OpenTwitterPage();
  }

  void AudioFun(GameObject go)
  {
    // Flips the stored audio flag and passes the new value on, so each press alternates between on
    // and off.
    GamePref.sInstance.mIsPlayAudio = !GamePref.sInstance.mIsPlayAudio;
    DDPool.SetMusicEnabled(GamePref.sInstance.mIsPlayAudio);

    //声音的图标显示
    if (go.name == "MainSceneAudioButton")
    {
      // The icon refresh is chosen by the pressed object's name. A button with any other name
      // still changes the audio setting but refreshes no icon.
      GameObject.Find("/MainSceneCanvas/mainAI").GetComponent<mainAI>().ShowAudioState();
    }
    else if (go.name == "PauseSceneAudioButton")
    {
      GameObject.Find("/PauseSceneCanvas/PauseSceneAI").GetComponent<PauseSceneAI>().ShowAudioState();
    }
    else if (go.name == "FailedSceneAudioButton")
    {
      GameObject.Find("/FailedSceneCanvas/FailedSceneAI").GetComponent<FailedSceneAI>().ShowAudioState();
    }

  }
  private void BackHome()
  {

    DDLoadLevel.LoadRoot("main");

  }

  //GameScene游戏场景
  public void OnGameScenePauseButtonClick()
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    // While mIsFirstPlay is true, the press only plays the sound: the state stays unchanged and no
    // pause scene is pushed.
    if(!GamePref.sInstance.mIsFirstPlay)//如果是第一次玩那么禁止点击暂停按钮
     {
       GamePref.sInstance.mGameState = GamePref.GameState.PauseGame;
       DDLoadLevel.PushScene("Pause");
      }
  }

  public void OnPauseSceneContinueButtonClick()
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    GameObject.Find("/PauseSceneCanvas/PauseSceneAI").GetComponent<PauseSceneAI>().HideScene();

  }
  public void OnPauseScenePauseButtonClick()
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    GameObject.Find("/PauseSceneCanvas/PauseSceneAI").GetComponent<PauseSceneAI>().HideScene();

  }
  public void OnPauseSceneDuanButtonClick()
  {

    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    DDLoadLevel.PushScene("DuanExplainScene");

  }
  public void OnPauseSceneAudioButtonClick()//暂停场景的音频按钮点击
  {


    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    AudioFun(go);
  }
  public void OnFailedSceneContinueButtonClick()
  {

    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音(go.GetComponent<Transform>());
    // The revive price is paid in coins when the balance covers it; the subtraction test is the
    // same as mCoinCount >= mResurrectionCoinCount.
    if(GamePref.sInstance.mCoinCount-GamePref.sInstance.mResurrectionCoinCount>=0)//金币大于需要的
    {
      GamePref.sInstance.mCoinCount -= GamePref.sInstance.mResurrectionCoinCount;                                            //消耗金币数目
      // The event is sent after the balance is reduced, so anything reading mCoinCount in response
      // sees the new count.
      DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
      // Doubling makes each paid revive cost twice the last one. With 250 coins and a price of
      // 100, a revive leaves 150 coins and a price of 200, so the next attempt falls through to
      // the reward ad.
      GamePref.sInstance.mResurrectionCoinCount *= 2;                                         //金币复原需要的数目加倍
      GameObject.Find("/FailedSceneCanvas/FailedSceneAI").GetComponent<FailedSceneAI>().HideScene();

    }else{//金币小于需要的
      // Without enough coins a rewarded ad is offered. Only a successful ad hides the failed
      // screen, and neither the coins nor the price change on this path.
      DDAd.sInstance.RewardAdShow(aSuccess =>
      {
        if (!aSuccess)
        {
          return;
        }
        GameObject.Find("/FailedSceneCanvas/FailedSceneAI").GetComponent<FailedSceneAI>().HideScene();
      
      });
    
    }
  }
  public void OnFailedSceneWhateverButtonClick()
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    // Sets the state and shows the game panel and mask at once. It then waits 0.5 s on the pressed
    // button's Transform before loading the main root and calling the map's return-home handler.
    // Unlike the other handlers, it plays no button sound.
    GamePref.sInstance.mGameState=GamePref.GameState.StartGame;
    GameObject.Find("/GameSceneCanvas/GameSceneAI").GetComponent<GameSceneAI>().ShowGameScenePanel();
    GameObject.Find("/FailedSceneCanvas/FailedSceneAI").GetComponent<FailedSceneAI>().ShowMask();
    go.transform.DelayCall(0.5f,()=>
    {
      BackHome();
      MapController.Instance.Func_处理回到首页();
    });
  }
  public void OnFailedSceneDuanButtonClick()//点击查看段位进入段位场景
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音( go.GetComponent<Transform>());
    DDLoadLevel.PushScene("DuanExplainScene");

  }
  public void OnFailedSceneAudioButtonClick()//失败后的音频按钮点击
  {
    GameObject go = EventSystem.current.currentSelectedGameObject;
    GamePool.SpawnPlayAudio_按钮声音( go.GetComponent<Transform>());
    AudioFun(go);
  }

  //DuanExplainScene段位说明场景
  /// <summary>
  /// 点击关闭按钮退出后请出场
  /// </summary>
  public void OnDuanExplainSceneCloseButtonClick()
  {
      GameObject go = EventSystem.current.currentSelectedGameObject;
      GamePool.SpawnPlayAudio_按钮声音( go.GetComponent<Transform>());
      // Popping returns to the screen that pushed the rank scene: the main, pause or failed
      // screen.
      DDLoadLevel.PopScene();

  }

}
