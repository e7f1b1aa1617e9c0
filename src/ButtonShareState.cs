/// <summary>
/// Share button display: hidden, shown as an icon, or showing the share window.
/// </summary>
public enum ButtonShareState { 
    isClosed,//关闭
    isIcon,//图片
    isShareWindows//分享窗口
}
