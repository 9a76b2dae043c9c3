/*
 * Serialises measured points to tab-separated text and to a binary frame made of an 8-byte header,
 * a payload and a trailing check byte, and parses that frame back. TSStorePoint adds to the coded
 * point of TSHDPoint an observation type, prism height, extra codes, a description and optional
 * reference point names. It holds raw observation data only for types other than FS_SD and RS_SD.
 * ToBytes and TryParse, with its helpers Fits and TryReadString, share one field order for the raw
 * payload, so they must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QUADATIA.Data;
using BrabeRo.Communication;

namespace BrabeRo.Data
{
    /// <summary>
    /// 基顾数据结构。
    /// </summary>
    public class TSHDPoint : HDPoint
    {
        /// <summary>
        /// 特征码
        /// </summary>
        public string Code = string.Empty;

        /// <summary>
        /// 点序列
        /// </summary>
        public string Order = string.Empty;

        public TSHDPoint() { }
    }

    /// <summary>
    /// 存储点
    /// </summary>
    public class TSStorePoint : TSHDPoint, IKeyValuPairArrayable
    {
        /// <summary>
        /// 原始大地观测数据
        /// </summary>
        public TSRawData RawData { get { return rawdata; } }
        /// <summary>
        /// TryParse leaves this null for FS_SD and RS_SD points, so any member reading it must
        /// check for null.
        /// </summary>
        private TSRawData rawdata;

        /// <summary>
        /// 棱镜高度或目标高度
        /// </summary>
        public double PrismH;

        /// <summary>
        /// 测站ID
        /// </summary>
        public int STAId
        {
            // Yields -1 as the station id when there is no raw data, which is the case for FS_SD
            // and RS_SD points built by TryParse.
            get { return rawdata != null ? rawdata.STAID : -1; }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public readonly ObsType SurType = ObsType.RS_SD;

        /// <summary>
        /// 控制码
        /// </summary>
        public string CtlCode = string.Empty;

        /// <summary>
        /// 特征码2
        /// </summary>
        public string Code2 = string.Empty;

        /// <summary>
        /// 序列连接符
        /// </summary>
        public string Order2 = string.Empty;

        /// <summary>
        /// 点描述
        /// </summary>
        public string Description = string.Empty;

        /// <summary>
        /// 测点距棱镜点距离
        /// </summary>
        public double Station;

        /// <summary>
        /// 是否相对于前视某点
        /// </summary>
        public bool Relative;

        /// <summary>
        /// 其他参考的点名
        /// </summary>
        public string[] RefPtName = new string[2];

        /// <summary>
        /// 存储点的构造函数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rawdata"></param>
        public TSStorePoint(ObsType type, TSRawData rawdata)
        {
            // Overrides the RS_SD field initialiser; SurType is readonly, so the constructor is
            // the only place the type is set, and it decides which optional fields both
            // serialisers write.
            this.SurType = type;
            // May be null; ToBytes with asRaw dereferences it for every type other than FS_SD and
            // RS_SD, so callers must supply it for those types.
            this.rawdata = rawdata;
        }

        /// <summary>
        /// 为发送数据行输出原始格式的点字符串
        /// </summary>
        /// <returns></returns>
        public string ToString(bool asRaw)
        {
            // Non-raw text is the name, then x, y and h rounded to 3 decimals, then Code and
            // Order, all tab-separated, plus both reference names when Relative.
            if (!asRaw)
            { 
                if (Relative)
                    return PointName + "\t" + Xyh.x.ToString("0.000") + "\t" +
                           Xyh.y.ToString("0.000") + "\t" + Xyh.h.ToString("0.000") + "\t" +
                           Code + "\t" + Order + "\t" + RefPtName[0] + "\t" + RefPtName[1];
                else
                    return PointName + "\t" + Xyh.x.ToString("0.000") + "\t" +
                           Xyh.y.ToString("0.000") + "\t" + Xyh.h.ToString("0.000") + "\t" +
                           Code + "\t" + Order;
                        
            }
            else
            { 
                // Raw text starts with the enum name of SurType, and angles and distances use 6
                // decimals, becoming 0 when rawdata is null. The control and second code fields
                // appear only for SS_SD and SS_HV, and a tab always follows Description even when
                // no reference names follow.
                return SurType + "\t" + PointName + "\t" + 
                    (rawdata != null ? rawdata.HR : 0).ToString("0.000000") + "\t" +
                    (rawdata != null ? rawdata.V : 0).ToString("0.000000") + "\t" +
                    (rawdata != null ? rawdata.SlopeDist : 0).ToString("0.000000") + "\t" +
                    PrismH.ToString("0.000000") + "\t" +
                    Xyh.x.ToString("0.000") + "\t" + 
                    Xyh.y.ToString("0.000") + "\t" + 
                    Xyh.h.ToString("0.000") + "\t" +
                    Code + "\t" + Order + "\t" +
                    (SurType == ObsType.SS_SD || SurType == ObsType.SS_HV ? CtlCode + "\t" + Code2 + "\t" + Order2 + "\t" : "") +
                    Description + "\t" + 
                    (Relative ? RefPtName[0] + "\t" + RefPtName[1] : string.Empty);
            }
        }

        /// <summary>
        /// 为发送数据行转换到字节流
        /// </summary>
        /// <param name="asRaw"></param>
        /// <returns></returns>
        public byte[] ToBytes(bool asRaw)
        {
            // The name is written after a single length byte, so it is cut first to 255 characters
            // and then one character at a time until its Encoding.Default byte count is at most
            // 255; this changes the PointName field itself.
            if (PointName.Length > 255)
                PointName = PointName.Substring(0, 255);
            while (System.Text.Encoding.Default.GetByteCount(PointName) > 255)
                PointName = PointName.Substring(0, PointName.Length - 1);

            //将字串组织到字节流中
            List<byte[]> bss = new List<byte[]>();
            byte[] ptname = System.Text.Encoding.Default.GetBytes(PointName);
            byte[] code = System.Text.Encoding.Default.GetBytes(Code);
            byte[] order = System.Text.Encoding.Default.GetBytes(Order);
            byte[] refptname1 = null;
            byte[] refptname2 = null;
            // Reference names are encoded only for SS_SD and SS_HV points that are Relative, and
            // both later uses test the same condition, so the null arrays are never read.
            if (SurType == ObsType.SS_SD || SurType == ObsType.SS_HV)
            {
                if (Relative)
                {
                    refptname1 = System.Text.Encoding.Default.GetBytes(RefPtName[0]);
                    refptname2 = System.Text.Encoding.Default.GetBytes(RefPtName[1]);
                }
            }

            if (!asRaw)
            {
                // Non-raw payload: the length-prefixed name, then x, y and h as 8-byte doubles,
                // then length-prefixed Code and Order, and for relative SS points a bool byte and
                // the two length-prefixed reference names.
                bss.Add(new byte[] { (byte)ptname.Length });
                bss.Add(ptname);
                bss.Add(BitConverter.GetBytes(Xyh.x));
                bss.Add(BitConverter.GetBytes(Xyh.y));
                bss.Add(BitConverter.GetBytes(Xyh.h));
                bss.Add(new byte[] { (byte)code.Length });
                bss.Add(code);
                bss.Add(new byte[] { (byte)order.Length });
                bss.Add(order);
                if ((SurType == ObsType.SS_SD || SurType == ObsType.SS_HV) && Relative)
                {
                    bss.Add(BitConverter.GetBytes(Relative));
                    bss.Add(new byte[] { (byte)refptname1.Length });
                    bss.Add(refptname1);
                    bss.Add(new byte[] { (byte)refptname2.Length });
                    bss.Add(refptname2);
                }
            }
            else
            {
                // Description gets the same 255-byte trimming as the name because it also carries
                // a one-byte length.
                if (Description.Length > 255)
                    Description = Description.Substring(0, 255);
                while (System.Text.Encoding.Default.GetByteCount(Description) > 255)
                    Description = Description.Substring(0, Description.Length - 1);

                //原始点数据
                byte[] CtlCode = System.Text.Encoding.Default.GetBytes(this.CtlCode);
                byte[] code2 = System.Text.Encoding.Default.GetBytes(Code2);
                byte[] order2 = System.Text.Encoding.Default.GetBytes(Order2);
                byte[] description = System.Text.Encoding.Default.GetBytes(Description);

                // Raw payload order, which TryParse reads back: a 4-byte type and a 4-byte station
                // id unless FS_SD or RS_SD. Then come the name, the 8-byte prism height and five
                // length-prefixed strings (Code, Order, CtlCode, Code2, Order2). HR, V and slope
                // distance follow unless FS_SD or RS_SD, then x, y and h. SS types add a bool byte
                // and, if it is true, two reference names, and the description comes last.
                bss.Add(BitConverter.GetBytes((int)SurType));
                if (SurType != ObsType.FS_SD && SurType != ObsType.RS_SD)
                {
                    bss.Add(BitConverter.GetBytes(rawdata.STAID));
                }
                bss.Add(new byte[] { (byte)ptname.Length });
                bss.Add(ptname);
                bss.Add(BitConverter.GetBytes(PrismH));
                bss.Add(new byte[] { (byte)code.Length });
                bss.Add(code);
                bss.Add(new byte[] { (byte)order.Length });
                bss.Add(order);
                bss.Add(new byte[] { (byte)CtlCode.Length });
                bss.Add(CtlCode);
                bss.Add(new byte[] { (byte)code2.Length });
                bss.Add(code2);
                bss.Add(new byte[] { (byte)order2.Length });
                bss.Add(order2);
                if (SurType != ObsType.FS_SD && SurType != ObsType.RS_SD)
                {
                    bss.Add(BitConverter.GetBytes(rawdata.RawObs.HR));
                    bss.Add(BitConverter.GetBytes(rawdata.RawObs.V));
                    bss.Add(BitConverter.GetBytes(rawdata.RawObs.SlopeDist));
                }
                bss.Add(BitConverter.GetBytes(Xyh.x));
                bss.Add(BitConverter.GetBytes(Xyh.y));
                bss.Add(BitConverter.GetBytes(Xyh.h));

                if (SurType == ObsType.SS_SD || SurType == ObsType.SS_HV)
                {
                    bss.Add(BitConverter.GetBytes(Relative));
                    if (Relative)
                    {
                        bss.Add(new byte[] { (byte)refptname1.Length });
                        bss.Add(refptname1);
                        bss.Add(new byte[] { (byte)refptname2.Length });
                        bss.Add(refptname2);
                    }
                }

                bss.Add(new byte[] { (byte)description.Length });
                bss.Add(description);
            }
            
            int bytesLen = 0;
            foreach (byte[] bs in bss)
            {
                bytesLen += bs.Length;
            }
            // dataSize adds 5 bytes to the payload, 4 for the length field and 1 for the check
            // byte, and the frame adds the other 4 header bytes. A 40-byte payload gives dataSize
            // 45 and a 49-byte frame, with the header in bytes 0 to 7, the payload in 8 to 47 and
            // the check byte at 48.
            int dataSize = bytesLen + 5;
            byte[] ret = new byte[dataSize + 4];
            int k = 0;
            // Fixed header bytes; byte 3 is the one TryParse reads to choose how to parse the
            // body.
            ret[0] = 0xAA;
            ret[1] = 0x33;
            ret[2] = 0x15;
            ret[3] = 1;
            // Bytes 4 to 7 hold the total frame length as an int32 in the machine's byte order,
            // the order BitConverter uses for every number written here.
            Array.Copy(BitConverter.GetBytes(dataSize + 4), 0, ret, 4, 4);
            k = 8;
            foreach (byte[] bs in bss)
            {
                Array.Copy(bs, 0, ret, k, bs.Length);
                k += bs.Length;
            }
            //自校验CRC8
            byte crc8 = 0;
            // The check byte is the XOR of every earlier byte of the frame, header included, so
            // XOR-ing a whole valid frame gives 0.
            for (int i = 0; i < ret.Length - 1; i++)
            {
                crc8 ^= ret[i];
            }
            ret[ret.Length - 1] = crc8;
            return ret;
        }

        /// <summary>
        /// 将字节流反序列化为一个存储点对象
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool TryParse(byte[] bs, int s, out TSStorePoint pt)
        {
            int staid = -1;
            ObsType type = ObsType.FS_SD;
            string ptname = string.Empty, str = string.Empty,
                code_value = string.Empty, order_value = string.Empty,
                ctlcode = string.Empty, code2 = string.Empty, order2 = string.Empty;
            double h = 0;
            string refptname1 = string.Empty, refptname2 = string.Empty;
            HR_V_SD rawobs = new HR_V_SD();
            XYH pos = new XYH();
            bool relative = false;
            int j = 0;
            // s is the offset of the frame's first header byte, and only byte s+3 of the header is
            // read here. Every read is checked with Fits before it happens, and any shortfall sets
            // pt to null and returns false.
            if (s < 0 || !Fits(bs, s, 8))
            {
                pt = null;
                return false;
            }
            byte verifytype = bs[s + 3];

            // Only type byte 1 has a body parser; for any other value the body is skipped and the
            // method still returns true with an FS_SD point whose fields keep their defaults.
            if (verifytype == 1)
            {
                j = s + 8;
                //原始点数据
                if (!Fits(bs, j, 4))
                {
                    pt = null;
                    return false;
                }
                type = (ObsType)BitConverter.ToInt32(bs, j);
                j += 4;
                // The station id and the raw observations are present only for types other than
                // FS_SD and RS_SD, the same test ToBytes uses when writing them.
                if (type != ObsType.FS_SD && type != ObsType.RS_SD)
                {
                    if (!Fits(bs, j, 4))
                    {
                        pt = null;
                        return false;
                    }
                    staid = BitConverter.ToInt32(bs, j);
                    j += 4;
                }
                if (!TryReadString(bs, ref j, out ptname) || !Fits(bs, j, 8))
                {
                    pt = null;
                    return false;
                }
                h = BitConverter.ToDouble(bs, j);
                j += 8;
                if (!TryReadString(bs, ref j, out code_value) ||
                    !TryReadString(bs, ref j, out order_value) ||
                    !TryReadString(bs, ref j, out ctlcode) ||
                    !TryReadString(bs, ref j, out code2) ||
                    !TryReadString(bs, ref j, out order2))
                {
                    pt = null;
                    return false;
                }
                if (type != ObsType.FS_SD && type != ObsType.RS_SD)
                {
                    if (!Fits(bs, j, 24))
                    {
                        pt = null;
                        return false;
                    }
                    rawobs.HR = BitConverter.ToDouble(bs, j);
                    j += 8;
                    rawobs.V = BitConverter.ToDouble(bs, j);
                    j += 8;
                    rawobs.SlopeDist = BitConverter.ToDouble(bs, j);
                    j += 8;
                }
                if (!Fits(bs, j, 24))
                {
                    pt = null;
                    return false;
                }
                pos.x = BitConverter.ToDouble(bs, j);
                j += 8;
                pos.y = BitConverter.ToDouble(bs, j);
                j += 8;
                pos.h = BitConverter.ToDouble(bs, j);
                j += 8;
                // The relative flag is stored only for SS_HV and SS_SD, and any nonzero byte reads
                // as true.
                if (type == ObsType.SS_HV || type == ObsType.SS_SD)
                {
                    if (!Fits(bs, j, 1))
                    {
                        pt = null;
                        return false;
                    }
                    relative = BitConverter.ToBoolean(bs, j);
                    j++;
                    if (relative)
                    {
                        if (!TryReadString(bs, ref j, out refptname1) ||
                            !TryReadString(bs, ref j, out refptname2))
                        {
                            pt = null;
                            return false;
                        }
                    }
                }
                if (!TryReadString(bs, ref j, out str))
                {
                    pt = null;
                    return false;
                }
            }

            // Raw data is attached only when the type carries it, which keeps STAId at -1 and
            // RawData null for FS_SD and RS_SD points.
            if (type != ObsType.FS_SD && type != ObsType.RS_SD)
            {
                pt = new TSStorePoint(type, new TSRawData(rawobs, staid));
            }
            else
            {
                pt = new TSStorePoint(type, null);
            }
            pt.PointName = ptname;
            pt.PrismH = h;
            pt.Code = code_value;
            pt.Order = order_value;
            pt.CtlCode = ctlcode;
            pt.Code2 = code2;
            pt.Order2 = order2;
            pt.Xyh = pos;
            // Without the relative flag the constructor's two-element array of nulls is kept.
            if (relative)
            {
                pt.RefPtName = new string[] { refptname1, refptname2 };
            }
            pt.Description = str;
            return true;
        }

        private static bool Fits(byte[] bs, int offset, int count)
        {
            // Written as offset <= Length - count rather than offset + count <= Length, so a large
            // offset cannot overflow int. With a 10-byte array, offset 6 fits a count of 4 but not
            // 5.
            return offset >= 0 && offset <= bs.Length - count;
        }

        private static bool TryReadString(byte[] bs, ref int j, out string value)
        {
            value = string.Empty;
            if (!Fits(bs, j, 1))
                return false;
            // One length byte limits a string to 255 bytes; bytes [3, 'a', 'b', 'c'] give "abc"
            // and advance j by 4. On failure j is left unchanged.
            int len = bs[j];
            if (!Fits(bs, j + 1, len))
                return false;
            value = System.Text.Encoding.Default.GetString(bs, j + 1, len);
            j += 1 + len;
            return true;
        }

        public KeyValuePair<string, object>[] ToKeyValuePairArray()
        {
            // Both branches return eight pairs in the same order as the non-raw text. A point that
            // is not Relative pads the last two with empty keys and null values, so consumers
            // always see the same length.
            if (Relative)
            {
                return new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("点名", PointName), 
                new KeyValuePair<string, object>("测点高度(X)", Xyh.x ),
                new KeyValuePair<string, object>("目标高(Y)", Xyh.y ),
                new KeyValuePair<string, object>("高程(H)", Xyh.h ),
                new KeyValuePair<string, object>("特征码", Code ),
                new KeyValuePair<string, object>("连接点", Order ),
                new KeyValuePair<string, object>("引用点1", RefPtName[0] ),
                new KeyValuePair<string, object>("引用点2", RefPtName[1] ),
            };
            }
            else
            {
                return new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("点名", PointName), 
                new KeyValuePair<string, object>("测点高度(X)", Xyh.x ),
                new KeyValuePair<string, object>("目标高(Y)", Xyh.y ),
                new KeyValuePair<string, object>("高程(H)", Xyh.h ),
                new KeyValuePair<string, object>("特征码", Code ),
                new KeyValuePair<string, object>("连接点", Order ),
                new KeyValuePair<string, object>("", null ),
                new KeyValuePair<string, object>("", null )
            };
            }
        }
        
    }
}
