namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 地图上当前位置光标的样式
    /// </summary>
    public enum CursorStyles
    {
        Arrow,
        Triangle
    }
}
