/*
 * Defines observation kinds, a total-station raw observation tagged with its station number, and
 * an interface for name/value display.
 */
using System.Collections.Generic;
using BrabeRo.Data;

namespace BrabeRo.Communication
{
    /// <summary>
    /// 观测类型，按int32存入点文件
    /// </summary>
    public enum ObsType
    {
        /// <summary>
        /// Values follow declaration order from 0, so adding or reordering members changes the
        /// numbers written to files.
        /// </summary>
        FS_SD,
        RS_SD,
        SS_SD,
        SS_HV
    }

    /// <summary>
    /// 全站仪的一次原始观测及其测站号
    /// </summary>
    public class TSRawData
    {
        public int STAID;
        public HR_V_SD RawObs;

        public TSRawData(HR_V_SD rawobs, int staid)
        {
            RawObs = rawobs;
            STAID = staid;
        }

        /// <summary>
        /// These forward to RawObs on every read, so RawObs must be set before any of them is used.
        /// </summary>
        public double HR { get { return RawObs.HR; } }
        public double V { get { return RawObs.V; } }
        public double SlopeDist { get { return RawObs.SlopeDist; } }
    }

    /// <summary>
    /// 可以列成名值对显示的数据
    /// </summary>
    public interface IKeyValuPairArrayable
    {
        KeyValuePair<string, object>[] ToKeyValuePairArray();
    }
}
