/*
 * Drives a total station over two serial ports: one protocol object polls angles and the other
 * polls distances. Both fill the TSAngleData and TSDistData instances that this class creates and
 * owns. A System.Threading.Timer calls RiseDataEvent every interval milliseconds on a thread-pool
 * thread. Each tick polls the angle, and in Continue or Track mode also the distance, then merges
 * the values into tsData and raises GetAngleData and, when a distance arrived, GetDistData. GetSD
 * sets the observe mode that later ticks read. Demo mode skips all port I/O and uses random
 * values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using BrabeRo;
using BrabeRo.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 表示一个通讯协议类，用于和TS进行数据通讯。
    /// </summary>
    public class ProtocolTS
    {
        /// <summary>
        /// 测是否采取演示模式
        /// </summary>
        public bool IsDemoMode = false;

        /// <summary>
        /// 测角口Protocol
        /// </summary>
        private ProtocolTSAngle anglePro = null;

        /// <summary>
        /// 测距口Protocl
        /// </summary>
        private ProtocolTSDistance distPro = null;

        /// <summary>
        /// 定时器
        /// </summary>
        private Timer timer = null;

        /// <summary>
        /// TS仪器型号
        /// </summary>
        public string INST = string.Empty;

        /// <summary>
        /// TS仪器序列号
        /// </summary>
        public string SerialNum = string.Empty;

        /// <summary>
        /// 测角测距模式
        /// </summary>
        private TSObserveMode myObsmode;

        /// <summary>
        /// TS数据
        /// </summary>
        private HR_V_SD tsData;

        /// <summary>
        /// 定时时间
        /// </summary>
        private int interval = 200;

        /// <summary>
        /// TS测角数据
        /// </summary>
        private TSAngleData angleData = new TSAngleData();

        /// <summary>
        /// TS测距数据
        /// </summary>
        private TSDistData distData = new TSDistData();

        /// <summary>
        /// TS数据:HR/V/SD
        /// </summary>
        public HR_V_SD TSData
        {
            // HR and V are refreshed on every tick with a valid angle, while SlopeDist is written
            // by distance readings, so the three fields can come from different ticks or from
            // GetSD.
            get { return tsData; }
        }

        /// <summary>
        ///  起始之角度
        /// </summary>
        private double startAngle = 0;
        /// <summary>
        /// 随机数
        /// </summary>
        private Random rand = new Random();
        /// <summary>
        /// 构造函数，初始化TS设备控制参数：禁止演示模式，ｔｉｍｅｒ时间默认为２００ｍｓ。
        /// </summary>
        /// <param name="anglePort">测角口</param>
        /// <param name="distPort">测距口</param>
        public ProtocolTS(SerialPort anglePort, SerialPort distPort)
            : this(anglePort, distPort, false, 200)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="anglePort"></param>
        /// <param name="distPort"></param>
        /// <param name="isDemo"></param>
        /// <param name="timeInterval"></param>
        public ProtocolTS(SerialPort anglePort, SerialPort distPort, bool isDemo, int timeInterval)
        {
            // Outside demo mode both ports are opened here, so they must not already be open,
            // because SerialPort.Open throws on an open port. In demo mode the ports are never
            // touched and anglePro and distPro stay null.
            interval = timeInterval;
            IsDemoMode = isDemo;
            if (!isDemo)
            {
                anglePro = new ProtocolTSAngle(angleData, anglePort);
                distPro = new ProtocolTSDistance(distData, distPort);
                anglePort.Open();
                distPort.Open();
            }

            // The due time of 0 starts callbacks at once. Until GetSD runs, myObsmode holds the
            // enum's default value, which decides whether the ticks poll distance.
            timer = new Timer(new TimerCallback(RiseDataEvent), null, 0, interval);


        }

        /// <summary>
        /// 设置为反射片模式
        /// </summary>
        /// <param name="usePrism">是否采用</param>
        /// <returns></returns>
        public bool SetPrismMode(bool usePrism)
        {
            return true;
        }

        /// <summary>
        /// 停止测距模式
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool StopDistanceObserve()
        {
            return true;
        }

        /// <summary>
        /// 设置十字丝亮度
        /// </summary>
        /// <param name="lum">0-1的浮点数</param>
        /// <returns>操作是否成功</returns>
        public bool SetCrossLuminance(double lum)
        {
            return true;
        }

        /// <summary>
        /// 设置水平角方位角
        /// </summary>
        /// <param name="angle">0表示北方向</param>
        /// <returns>操作是否成功</returns>
        public bool SetHorAngle(double angle)
        {
            return true;
        }

        /// <summary>
        /// 测距
        /// </summary>
        /// <param name="dist">包含了SD/观测及错误信息/目标类型的DistData</param>
        /// <param name="om">测量模式</param>
        /// <returns>操作是否成功</returns>
        public bool GetSD(TSDistData dist, TSObserveMode om)
        {
            // Stored before any I/O so the timer callback, which reads myObsmode on every tick,
            // follows the new mode.
            myObsmode = om;

            // In demo mode the distance is in [0,100) and HR in [0,2π). V is in [0,π), and tsData
            // is replaced as a whole.
            if (IsDemoMode)
            {
                dist.DistValue = rand.NextDouble() * 100;

                tsData = new HR_V_SD();
                tsData.SlopeDist = dist.DistValue;

                tsData.HR = rand.NextDouble() * Math.PI * 2;
                tsData.V = rand.NextDouble() * Math.PI;
                dist.ObsType = TSObsdataType.Demo;
                return true;
            }
            else
            {
                // Sends the mode command on the distance port. A single measurement is read at once
                // into the caller's object; the other modes deliver it through GetDistData.
                distPro.SetObserveMode(myObsmode);
                if (myObsmode == TSObserveMode.Single)
                {
                    // On failure the method returns before dist is written, so the caller's object
                    // keeps its old value.
                    if (!distPro.GetLastDistance())
                        return false;
                    // The reading lands in the shared distData, so it is copied into both the
                    // caller's object and tsData.
                    tsData.SlopeDist = dist.DistValue = distData.DistValue;
                    dist.ObsType = distData.ObsType;
                    return true;
                }
                else
                {
                    // For Track and Continue no value is returned here; later ticks poll the
                    // distance and deliver it through the GetDistData event.
                    return true;
                }
            }
        }

        /// <summary>
        /// 测量天顶倾角
        /// </summary>
        /// <param name="x">x轴倾角计数</param>
        /// <param name="y">y轴倾角计数</param>
        /// <returns>操作是否成功</returns>
        public bool GetHorSlant(out double x, out double y)
        {
            x = 0;
            y = 0;
            return true;
        }

        /// <summary>
        /// 获取十字丝亮度
        /// </summary>
        /// <param name="lum">0-1的浮点数</param>
        /// <returns>是否操作成功</returns>
        public bool GetCrossLuminance(out double lum)
        {
            lum = 0;
            return true;
        }

        /// <summary>
        /// 获取信号强度
        /// </summary>
        /// <returns>是否操作成功</returns>
        public bool GetSignalStrength()
        {
            return true;
        }

        /// <summary>
        /// 获取电池剩余电量
        /// </summary>
        /// <returns>0-100的整数</returns>
        public int GetElectricQuantity()
        {
            return 5;
        }

        /// <summary>
        /// 获取通讯是否打开
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Demo mode has no ports, so it always reports open.
                if (IsDemoMode)
                    return true;
                else
                    return anglePro.Comm.IsOpen && distPro.Comm.IsOpen;

            }
        }

        /// <summary>
        /// 打开通讯
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Reopens both ports and restarts the timer with a due time of 0. Any exception yields
            // false, and if the angle port opened before the distance port failed, the angle port
            // stays open.
            if (IsDemoMode)
                return true;
            try
            {
                anglePro.Comm.Open();
                distPro.Comm.Open();
                timer.Change(0, interval);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭通讯
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            try
            {
                // A due time of -1 disables further callbacks before the ports are closed.
                timer.Change(-1, interval);
                anglePro.Comm.Close();
                distPro.Comm.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 表示将处理方法测角数据时发生的事件处理程序的委托签名。
        /// </summary>
        /// <param name="angleData">此刻的测角数据</param>
        public delegate void GetAngleDataHandler(TSAngleData angleData);

        /// <summary>
        /// 发生测角数据事件时引发的事件
        /// </summary>
        public event GetAngleDataHandler GetAngleData;

        /// <summary>
        /// 表示将处理方法测距数据时发生的事件处理程序的委托签名。
        /// </summary>
        /// <param name="distData">此刻的距离</param>
        public delegate void GetDistDataHandler(TSDistData distData);

        /// <summary>
        /// 发生测距数据事件时引发的事件
        /// </summary>
        public event GetDistDataHandler GetDistData;



        /// <summary>
        /// The timer callback; its state argument is unused. getDist records whether a new distance
        /// was produced on this tick, and only then is GetDistData raised.
        /// </summary>
        private void RiseDataEvent(object state)
        {
            bool getDist = false;
            if (IsDemoMode)
            {
                angleData.ObsType = TSObsdataType.Demo;
                angleData.AngleValue = new HR_V(rand.NextDouble() * Math.PI * 2, rand.NextDouble() * Math.PI);
                // Distance is generated only in Continue or Track mode; in Single mode it comes
                // only from GetSD.
                if (myObsmode == TSObserveMode.Continue || myObsmode == TSObserveMode.Track)
                {
                    getDist = true;
                    distData.ObsType = TSObsdataType.Demo;
                    tsData.SlopeDist = distData.DistValue = rand.NextDouble() * 100;
                }
            }
            else
            {
                // The angle protocol was built on angleData, which is checked below.
                anglePro.GetLastAngle();

                if (myObsmode == TSObserveMode.Continue || myObsmode == TSObserveMode.Track)
                {
                    if (distPro.GetLastDistance())
                    {
                        getDist = true;
                        tsData.SlopeDist = distData.DistValue;
                    }
                }
            }

            // An invalid reading leaves the previous HR and V in tsData.
            if (angleData.ObsType != TSObsdataType.Invalid)
            {
                tsData.HR = angleData.AngleValue.HorAngle;
                tsData.V = angleData.AngleValue.VertAngle;
            }

            // Handlers are invoked one by one from the invocation list, so a throwing handler does
            // not stop the rest. Those that throw ObjectDisposedException are collected and
            // unsubscribed after the loop. Any other exception is swallowed and the handler stays
            // subscribed.
            if (GetAngleData != null)
            {
                List<GetAngleDataHandler> nullHandler = new List<GetAngleDataHandler>();
                foreach (GetAngleDataHandler handler in GetAngleData.GetInvocationList())
                {
                    try
                    {
                        handler.Invoke(angleData);
                    }
                    catch (ObjectDisposedException)
                    {
                        nullHandler.Add(handler);
                    }
                    catch (Exception) { }
                }
                if (nullHandler.Count > 0)
                    foreach (GetAngleDataHandler handler in nullHandler)
                        GetAngleData -= handler;
            }

            // Same handling as the angle event, but only on ticks that produced a distance.
            if (getDist && GetDistData != null)
            {
                List<GetDistDataHandler> nullHandler = new List<GetDistDataHandler>();
                foreach (GetDistDataHandler handler in GetDistData.GetInvocationList())
                {
                    try
                    {
                        handler.Invoke(distData);
                    }
                    catch (ObjectDisposedException)
                    {
                        nullHandler.Add(handler);
                    }
                    catch (Exception) { }
                }
                if (nullHandler.Count > 0)
                    foreach (GetDistDataHandler handler in nullHandler)
                        GetDistData -= handler;
            }

        }
    }
}
