using System.Drawing;

namespace QUADATIA.Data
{
    /// <summary>
    /// 在地图上绘制对象，c把测量坐标换算为屏幕坐标
    /// </summary>
    public delegate void DrawObjectHandler(Graphics g, ScreenPointConvertor c);
}
