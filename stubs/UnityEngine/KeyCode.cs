// Stand-in for Unity's KeyCode: the keys the game reads plus the arrows (Unity's values).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Space = 32,
        K = 107,
        Q = 113,
        W = 119,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
    }
}
