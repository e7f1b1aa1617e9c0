using UnityEngine;
/// <summary>
/// 对应 LayerMask
/// </summary>
public enum GameLayerMaskType
{
    /// <summary>
    /// 0.加载界面相机LayerMask                      loading 1
    /// </summary>
    loading = 1,

    /// <summary>
    /// 1.主界面相机LayerMask                                     main 2
    /// </summary>
    main = 2,

    /// <summary>
    /// 2.游戏界面相机LayerMask                                     Game 3
    /// </summary>
    Game = 3,

    /// <summary>
    /// 2.游戏界面背景相机LayerMask                                     GameBack 4
    /// </summary>
    GameBack = 4,
    /// <summary>
    /// 路面
    /// </summary>
    GameTrack = 5,
    /// <summary>
    /// 3.树[无用]                           tree 6
    /// </summary>
    BGTree = 6,

    /// <summary>
    /// 纯色背景                         BGColor 7
    /// </summary>
    BGColor = 7,

    /// <summary>
    /// 4.弹窗 - 首次入门                      popup1 8
    /// </summary>
    POPUP1 = 8,

    /// <summary>
    /// 弹窗-分享odd                      popup2 9
    /// </summary>
    POPUP2 = 9,

    /// <summary>
    /// 弹窗-分享even                      popup3 10
    /// </summary>
    POPUP3 = 10,
    POPUP4 = 11,
    POPUP5 = 12,
    POPUP6 = 13,
    POPUP7 = 14,
    POPUP8 = 15,
    /// <summary>
    /// Values are explicit layer slots. Keep them unique and within Unity's 0 to 31 layer range.
    /// </summary>
    POPUP9 = 16,

    /// <summary>
    /// 广告到此
    /// </summary>
    SELFAD = 17,
}
