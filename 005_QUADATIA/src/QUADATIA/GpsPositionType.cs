namespace QUADATIA
{
    /// <summary>
    /// GPS解状态。值越大解越差（与解状态容限按数值比较），0到7与解状态指示器的等级一致。
    /// 各接收机协议用了各自的名称，同一等级的名称取同一个值。
    /// </summary>
    public enum GpsPositionType
    {
        /// <summary>固定坐标（基准站已知点）</summary>
        Fixed = 0,
        Manual = 0,

        /// <summary>RTK固定解（整周模糊度已固定）</summary>
        RTKFix = 1,
        RTKFixed = 1,
        RTK_FIXED = 1,
        fixed_rtk = 1,
        NARROW_INT = 1,
        FixedSolution = 1,
        FixedAmbiguitySolution = 1,
        SolutionConverged = 1,

        /// <summary>RTK浮点解</summary>
        RTKFloat = 2,
        RTK_FLOAT = 2,
        float_rtk = 2,
        NarrowFloat = 2,
        FloatSolution = 2,
        FloatingSolution = 2,
        FloatingPointAmbiguities = 2,

        /// <summary>伪距差分解</summary>
        Diff = 3,
        PSRDIFF = 3,
        pseudorange_difference = 3,
        PseudorangeDifferential = 3,
        DifferentialSolution = 3,
        SolutionIterating = 3,

        /// <summary>星基差分解</summary>
        WAAS = 4,
        OmnistarDgpsSolution = 4,
        DopplerPositioning = 4,

        /// <summary>未知（含惯导推算与后处理解）</summary>
        Unknown = 5,
        UNKNOWN = 5,
        unknown = 5,
        UserPositionType = 5,
        INS = 5,
        PPP = 5,
        backward_processing = 5,

        /// <summary>单点解</summary>
        Simple = 6,
        SINGLE = 6,
        pseudorange_single = 6,
        Autonomous = 6,
        SinglePoint = 6,
        SingleSolution = 6,

        /// <summary>无解、未连接或失锁</summary>
        None = 7,
        NoPosition = 7,
        NoSolution = 7,
        no_position = 7,
        NOT_CONNECTED = 7,
        LostSignal = 7,
        INVALID = 7,
        /// <summary>
        /// ctlStorePoint's map bounds test this where its siblings test None.
        /// </summary>
        FIXED = 7
    }
}
