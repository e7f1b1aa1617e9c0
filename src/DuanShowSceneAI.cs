/*
 * Shows the rank badge screen for five seconds and then pops it. InitScene, run from Start, picks
 * the badge and the language-specific title and rank text from the stored rank index. It also
 * starts a scale-in tween on the badge and a one-second fade of the background to opaque white.
 * When the fade ends it sets mIsRotate, which Update then uses to spin the background. A 5-second
 * DelayCall pops the scene whatever state the tweens are in.
 */
using RENLAVO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DuanShowSceneAI : MonoBehaviour
{

  [SerializeField]
  private GameObject[] mDuanShowSceneLogo;
  [SerializeField]
  private Sprite[] mDuanShowSceneLogo1;
  [SerializeField]
  private Sprite[] mDuanShowSceneLogoSprites;
  [SerializeField]
  private Text mDuanShowSceneLogo2;
  [SerializeField]
  private GameObject mDuanShowSceneLogoBackGround;

  private bool mIsRotate;
  void Start()
  {

    InitScene();
  }
  void Update()
  {

    // Turns the background by a fixed -3 degrees around z every frame, so the spin speed follows
    // the frame rate.
    if (mIsRotate)
      mDuanShowSceneLogoBackGround.transform.Rotate(new Vector3(0, 0, -3f));
  }
  private void InitScene()
  {
    int mDuanIndex = GamePref.sInstance.mDuanIndex;
    // The index is capped at the last sprite, so with seven sprites index 7 shows sprite 6. The
    // capped value also drives the text switch below.
    if (mDuanIndex > mDuanShowSceneLogoSprites.Length - 1)
    {
      mDuanIndex = mDuanShowSceneLogoSprites.Length - 1;
    }
    mDuanShowSceneLogo[1].GetComponent<Image>().sprite = mDuanShowSceneLogoSprites[mDuanIndex];

    mDuanShowSceneLogo[1].GetComponent<Image>().SetNativeSize();
    mDuanShowSceneLogo[1].transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutBack);
    mDuanShowSceneLogoBackGround.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 1f), 1f).OnComplete(() =>
    {
      mIsRotate = true;
    });

    if (GamePref.sInstance.mIsShowChinese)
    {
      mDuanShowSceneLogo[0].GetComponent<Image>().sprite = mDuanShowSceneLogo1[1];
      mDuanShowSceneLogo[0].GetComponent<Image>().SetNativeSize();
      // The default branch covers index 6 and above, so the capped top index shows the seventh
      // rank name.
      switch (mDuanIndex)
      {
        case 0:
          mDuanShowSceneLogo2.text = GameData.mDuan中文版的一级段位;
          break;
        case 1:
          mDuanShowSceneLogo2.text = GameData.mDuan中文版的二级段位;
          break;
        case 2:
          mDuanShowSceneLogo2.text = GameData.mDuan中文版的三级段位;
          break;
        case 3:
          mDuanShowSceneLogo2.text = GameData.mDuan中文版的四级段位;
          break;
        case 4:
          mDuanShowSceneLogo2.text = GameData.mDuan中文版的五级段位;
          break;
        case 5:
          mDuanShowSceneLogo2.text = GameData.mDuan中文版的六级段位;
          break;
        default:
          mDuanShowSceneLogo2.text = GameData.mDuan中文版的七级段位;
          break;
      }
    }
    else
    {
      mDuanShowSceneLogo[0].GetComponent<Image>().sprite = mDuanShowSceneLogo1[0];
      mDuanShowSceneLogo[0].GetComponent<Image>().SetNativeSize();
      switch (mDuanIndex)
      {
        case 0:
          mDuanShowSceneLogo2.text = GameData.mDuan英文版的一级段位;
          break;
        case 1:
          mDuanShowSceneLogo2.text = GameData.mDuan英文版的二级段位;
          break;
        case 2:
          mDuanShowSceneLogo2.text = GameData.mDuan英文版的三级段位;
          break;
        case 3:
          mDuanShowSceneLogo2.text = GameData.mDuan英文版的四级段位;
          break;
        case 4:
          mDuanShowSceneLogo2.text = GameData.mDuan英文版的五级段位;
          break;
        case 5:
          mDuanShowSceneLogo2.text = GameData.mDuan英文版的六级段位;
          break;
        default:
          mDuanShowSceneLogo2.text = GameData.mDuan英文版的七级段位;
          break;
      }
    }
    this.DelayCall(5f, () =>
    {
      DDLoadLevel.PopScene();
    });
  }
}
