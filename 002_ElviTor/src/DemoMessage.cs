/*
 * Simulates a stream of GPS positions for demo mode. The static state holds a start point, a
 * movement mode and step settings, and Begin hands GetNextPos to the Gps object of Document along
 * with the start B, L and H, while End stops it. Each call of GetNextPos either falls back to
 * DallaRia.DefaultGnp or moves the B, L and H it is given by one step chosen by DirectionMode,
 * then adds random jitter bounded by the range setting. All state is static, so every caller
 * shares one walker, one milestone and one random generator.
 */
using System;

using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;

namespace ElviTor
{
    public class DemoMessage
    {
        /// <summary>
        /// Scale factor applied to each step and to the B and L jitter before they are added to B
        /// or L; the H jitter is not scaled by it.
        /// </summary>
        private const double RofM = 1.567855942887398e-07;

        /// <summary>
        /// Selects how GetNextPos moves: along an alignment, in a fixed map direction, along the
        /// user azimuth, or in a new random direction on each call.
        /// </summary>
        public enum EmDirectionMode
        {
            Road,
            Map,
            User,
            Random
        }

        /// <summary>
        /// Fixed direction for Map mode: N and S change B, while E and W change L.
        /// </summary>
        public enum EmDirectionMap
        {
            N,
            E,
            W,
            S
        }

        /// <summary>
        /// Step length per call, multiplied by RofM for B and L; while _randSpeed is set it is
        /// overwritten on each call with a value in [0, 1).
        /// </summary>
        private static double _speed;

        /// <summary>
        /// Upper bound of the jitter added after each step; while _randRange is set it is
        /// overwritten on each call with a value in [0, 1).
        /// </summary>
        private static double _range;

        /// <summary>
        /// Azimuth for User mode, passed straight to Math.Cos and Math.Sin, so it is read as
        /// radians.
        /// </summary>
        private static double _azi;

        private static bool _road;

        private static bool _randSpeed;

        private static bool _randRange;

        /// <summary>
        /// Running distance along the alignment in Road mode, advanced by the step on each call.
        /// </summary>
        private static double _Milestone;

        private static EmDirectionMode _DirectionMode;

        private static EmDirectionMap _DirectionMap;

        /// <summary>
        /// Shared generator for random speed, range, direction and jitter, seeded from the tick
        /// count.
        /// </summary>
        private static Random _randDemo;

        public static BLH Blh;

        /// <summary>
        /// Computed from Blh once in the static constructor, so later changes to Blh do not update
        /// it.
        /// </summary>
        public static XYH Xyh;

        /// <summary>
        /// Instance property that only reads the demo flag of the Gps settings, unlike the static
        /// members around it.
        /// </summary>
        public bool IsDemoNow => Document.EnvironmentSet.Gps.IsDemo;

        public static double Azi
        {
            get { return _azi; }
            set { _azi = value; }
        }

        public static double Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        public static double Range
        {
            get { return _range; }
            set { _range = value; }
        }

        public static bool Road
        {
            get { return _road; }
            set { _road = value; }
        }

        public static double Milestone
        {
            get { return _Milestone; }
            set { _Milestone = value; }
        }

        public static EmDirectionMode DirectionMode
        {
            get { return _DirectionMode; }
            set { _DirectionMode = value; }
        }

        public static EmDirectionMap DirectionMap
        {
            get { return _DirectionMap; }
            set { _DirectionMap = value; }
        }

        public static bool RandSpeed
        {
            get { return _randSpeed; }
            set { _randSpeed = value; }
        }

        public static bool RandRange
        {
            get { return _randRange; }
            set { _randRange = value; }
        }

        /// <summary>
        /// Sets defaults: step 0.05, range 0.03, Random mode, the road alignment as source, N as
        /// map direction, and a fixed start point whose grid form is stored in Xyh.
        /// </summary>
        static DemoMessage()
        {
            _speed = 0.05;
            _range = 0.03;
            _azi = 0.0;
            _road = true;
            _randSpeed = false;
            _randRange = false;
            _Milestone = 0.0;
            _DirectionMode = EmDirectionMode.Random;
            _DirectionMap = EmDirectionMap.N;
            _randDemo = new Random(Environment.TickCount);
            Blh = new BLH();
            Xyh = new XYH();
            Blh.B = 0.40142572795869574;
            Blh.L = 1.9896753472735356;
            Blh.H = 0;
            Document.BLH2XYh(Blh, ref Xyh);
        }

        /// <summary>
        /// Callback for the demo run. The ref arguments carry the previous position in and the next
        /// one out, so the caller must pass back the last result for the walk to continue.
        /// </summary>
        public static void GetNextPos(ref double B, ref double L, ref double H)
        {
            // Random values replace the stored range and speed rather than being used once, so
            // clearing a flag later keeps the last random value.
            if (_randRange)
            {
                _range = _randDemo.NextDouble();
            }

            if (_randSpeed)
            {
                _speed = _randDemo.NextDouble();
            }

            // The section count is read in every mode but only Road mode uses it; a null section
            // array counts as zero.
            double speed = _speed;
            int sectionCount = 0;
            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                sectionCount = Document.SurveySet.RoadAlignment.Sections.Length;
            }

            switch (DirectionMode)
            {
                case EmDirectionMode.Road:
                    if (Road)
                    {
                        if (sectionCount <= 0)
                        {
                            DallaRia.DefaultGnp(ref B, ref L, ref H);
                            return;
                        }

                        // Milestone is advanced before the range check, so outside the alignment
                        // it keeps growing and each call falls back. Example: a first L0 of 0 and
                        // a last L0 of 90 with length 10 accept 0 to 100; with step 0.05 from 0,
                        // about 2000 calls stay inside.
                        Milestone += speed;
                        if (!(Milestone >= Document.SurveySet.RoadAlignment.Sections[0].L0) ||
                            !(Milestone <=
                              Document.SurveySet.RoadAlignment.Sections[sectionCount - 1].L0 +
                              Document.SurveySet.RoadAlignment.Sections[sectionCount - 1].Length))
                        {
                            DallaRia.DefaultGnp(ref B, ref L, ref H);
                            return;
                        }

                        double E = 0.0;
                        double N = 0.0;
                        double Z = 0.0;
                        // The alignment position becomes the new B and L; the height goes into Z
                        // and is dropped, so H keeps its incoming value plus jitter.
                        Document.SurveySet.RoadAlignment.GetPosAtL(Milestone, ref E, ref N);
                        Document.xyh2BLH(E, N, 0.0, ref B, ref L, ref Z);
                    }
                    else
                    {
                        // When Road is false the staking section is used instead, and only its
                        // first section bounds the milestone.
                        if (Document.SurveySet.StakingSection.Sections == null ||
                            Document.SurveySet.StakingSection.Sections.Length == 0)
                        {
                            DallaRia.DefaultGnp(ref B, ref L, ref H);
                            return;
                        }

                        Milestone += speed;
                        if (!(Milestone >= Document.SurveySet.StakingSection.Sections[0].L0) ||
                            !(Milestone <= Document.SurveySet.StakingSection.Sections[0].L0 +
                                Document.SurveySet.StakingSection.Sections[0].Length))
                        {
                            DallaRia.DefaultGnp(ref B, ref L, ref H);
                            return;
                        }

                        double E2 = 0.0;
                        double N2 = 0.0;
                        double Z2 = 0.0;
                        Document.SurveySet.StakingSection.GetPosAtL(Milestone, ref E2, ref N2);
                        Document.xyh2BLH(E2, N2, 0.0, ref B, ref L, ref Z2);
                    }

                    break;
                case EmDirectionMode.Map:
                    // Moves along one axis only; with speed 0.05, N adds RofM * 0.05 to B.
                    switch (DirectionMap)
                    {
                        case EmDirectionMap.N:
                            B += RofM * speed;
                            break;
                        case EmDirectionMap.S:
                            B -= RofM * speed;
                            break;
                        case EmDirectionMap.E:
                            L += RofM * speed;
                            break;
                        case EmDirectionMap.W:
                            L -= RofM * speed;
                            break;
                    }

                    break;
                case EmDirectionMode.User:
                {
                    // Splits the step by the azimuth: Azi 0 gives all of it to B, and pi/2 gives
                    // all of it to L.
                    double stepNorth = Math.Cos(Azi) * speed;
                    double stepEast = Math.Sin(Azi) * speed;
                    B += RofM * stepNorth;
                    L += RofM * stepEast;
                    break;
                }
                case EmDirectionMode.Random:
                {
                    // A fresh angle in [0, 2*pi) on each call, independent of the previous
                    // direction.
                    double angle = Math.PI * 2.0 * _randDemo.NextDouble();
                    double randomNorth = Math.Cos(angle) * speed;
                    double randomEast = Math.Sin(angle) * speed;
                    B += RofM * randomNorth;
                    L += RofM * randomEast;
                    break;
                }
                // Only an undeclared mode value reaches here; it falls back to DefaultGnp and gets
                // no jitter.
                default:
                    DallaRia.DefaultGnp(ref B, ref L, ref H);
                    return;
            }

            // B and L each move by RofM times a random fraction of _range with a random sign, and
            // H moves by the unscaled fraction. Example: with range 0.03, H changes by less than
            // 0.03 either way.
            double multiTimes = 0.0;
            double sign = 1.0;
            sign = 1.0;
            if (_randDemo.NextDouble() > 0.5)
            {
                sign = -1.0;
            }

            multiTimes = _range * _randDemo.NextDouble();
            B += RofM * sign * multiTimes;
            sign = 1.0;
            if (_randDemo.NextDouble() > 0.5)
            {
                sign = -1.0;
            }

            multiTimes = _range * _randDemo.NextDouble();
            L += RofM * sign * multiTimes;
            sign = 1.0;
            if (_randDemo.NextDouble() > 0.5)
            {
                sign = -1.0;
            }

            H += sign * _range * _randDemo.NextDouble();
        }

        /// <summary>
        /// Starts the demo from the stored start point, with GetNextPos as the callback that
        /// produces each later position.
        /// </summary>
        public static void Begin()
        {
            Document.EnvironmentSet.Gps.RunDemo(GetNextPos, Blh.B, Blh.L, Blh.H);
        }

        /// <summary>
        /// Stops the demo run; static state such as Milestone is kept for the next Begin.
        /// </summary>
        public static void End()
        {
            Document.EnvironmentSet.Gps.StopDemo();
        }
    }
}
