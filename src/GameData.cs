/*
 * Holds shared constants: tag strings, movement and map sizes, rank names and rank score
 * thresholds. Every member is const, so code reads them through the class name, and no instance is
 * needed even though the class derives from MonoBehaviour.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{

    /// <summary>
    /// Each tag's value equals its own identifier, so the string compared at runtime matches the
    /// name used in code.
    /// </summary>
    public const string tag_可消除的的障碍 = "tag_可消除的的障碍";
    public const string tag_可消除的的障碍的父物体 = "tag_可消除的的障碍的父物体";
    public const string tag_不可消除的的障碍 = "tag_不可消除的的障碍";
    public const string tag_绿色油箱 = "tag_绿色油箱";
    public const string tag_红色油箱 = "tag_红色油箱";
    public const string tag_加速buff = "tag_加速buff";
    public const string tag_金币 = "tag_金币";
    public const string tag_食物 = "tag_食物";
    public const string tag_跳跃触发器头 = "tag_跳跃触发器头";
    public const string tag_跳跃触发器尾 = "tag_跳跃触发器尾";
    public const string tag_极限跳跃触发器头 = "tag_极限跳跃触发器头";
    public const string tag_极限跳跃触发器尾 = "tag_极限跳跃触发器尾";
    public const string tag_死亡标签 = "tag_死亡标签";
    public const string tag_轨道紧密衔接的标签 = "tag_轨道紧密衔接的标签";
    public const string tag_SnakeHead = "tag_SnakeHead";
    public const string tag_动态障碍触发器 = "tag_动态障碍触发器";
    public const string tag_动态障碍 = "tag_动态障碍";
    public const string tag_转右 = "tag_转右";
    public const string tag_转左 = "tag_转左";
    public const string tag_转弯完成 = "tag_转弯完成";
    public const string tag_掉落障碍 = "tag_掉落障碍";
    public const string tag_掉落障碍触发器 = "tag_掉落障碍触发器";
    public const string tag_向上划 = "tag_向上划";
    public const string tag_向左划 = "tag_向左划";
    public const string tag_向右划 = "tag_向右划";
    public const string tag_左倾完成 = "tag_左倾完成";
    public const string tag_右倾完成 = "tag_右倾完成";
    public const string tag_指引完成 = "tag_指引完成";
    public const string tag_极限跳跃触发器 = "tag_极限跳跃触发器";
    public const string tag_跳跃的圈的特效 = "tag_跳跃的圈的特效";
    public const float mSnakeRotate = 3f;
    public const float roadDistance = 2.5f; //两条路道之间的间隔
    public const float mapCubeWidth = 1.8f;
    public const float mapCubeHigh = 0.2f;
    public const float mapObstaclefloorX1 = 0.6f;
    public const float mapObstaclefloorX2 = 1.2f;
    public const float mapObstaclefloorX3 = 1.8f;
    public const float mapObstaclefloorY = 0.5f;
    public const float mapObstaclefloorZ = 0.6f;
    public const float mapNotClearObstaclefloorY = 1.5f;
    public const float mSnakeLeftRightDis = 0.65f;
    public const float mSnakeMoveLeftRightDis = 1.3f;
    public const float mSnakeJumpDis = 5f;//小蛇跳跃一个可消除的以及不可消除的障碍的距离
    public const float mSnakeJumpHeight = 2f;//小蛇跳跃的高度
    public const float mCameraFollowSpeed = 2f;
    public const float mCutEnergyTime = 0.5f;//每0.5s减少一次
    public const float mHaveSpeedBuffTimer = 5f;
    public const float mDuanSorce = 1000f;//一个段位一个段位之间的分数槽


    //中文版的码
    public const string mDuan中文版的一级段位 = "不屈青铜";
    public const string mDuan中文版的二级段位 = "秩序白银";
    public const string mDuan中文版的三级段位 = "荣耀黄金";
    public const string mDuan中文版的四级段位 = "高贵铂金";
    public const string mDuan中文版的五级段位 = "荣恒钻石";
    public const string mDuan中文版的六级段位 = "不朽传奇";
    public const string mDuan中文版的七级段位 = "至尊王者";
    //英文版的码
    public const string mDuan英文版的一级段位 = "Unyielding bronze";
    public const string mDuan英文版的二级段位 = "Order Sliver";
    public const string mDuan英文版的三级段位 = "Glory gold";
    public const string mDuan英文版的四级段位 = "Noble Platinum";
    public const string mDuan英文版的五级段位 = "Rong Heng diamand";
    public const string mDuan英文版的六级段位 = "US Legend";
    public const string mDuan英文版的七级段位 = "The Supereme King";

    /// <summary>
    /// The thresholds rise strictly, which the top-down rank checks rely on. A score must exceed
    /// mDuan k to reach index k, so exactly 4200 stays at index 6 and 4201 reaches index 7. The
    /// rank screen's progress bar targets the threshold one step above the current index.
    /// </summary>
    public const int mDuan1 = 200;
    public const int mDuan2 = 400;
    public const int mDuan3 = 800;
    public const int mDuan4 = 1400;
    public const int mDuan5 = 2200;
    public const int mDuan6 = 3200;
    public const int mDuan7 = 4200;


}
