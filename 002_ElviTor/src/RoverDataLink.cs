namespace ElviTor
{
    /// <summary>
    /// 移动站数据链页（GPS 设置里的设置移动站）。它与向导里的 RoverDataLinkWizard 做同一件事：
    /// 编辑 QuadatiaRoverSet 的数据链方式、电台频道和网络设置，GetViewData 把它们写回；
    /// 所以直接沿用那一页，连同它的布局。
    /// </summary>
    public class RoverDataLink : RoverDataLinkWizard
    {
    }
}
