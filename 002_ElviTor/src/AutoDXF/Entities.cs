/*
 * Defines the drawing model that GraphicFile loads and draws. Each entity holds a reference to a
 * shared Layer, so changing one layer's color sign hides or shows every entity on that layer at
 * once.
 */
using System.Collections.Generic;

namespace AutoDXF
{
    /// <summary>
    /// 图层。color 为负表示图层关闭（与 DXF 的约定相同），frmDXF 用改变符号来开关图层。
    /// </summary>
    public class Layer
    {
        public string name;
        public int color;

        public Layer(string name, int color)
        {
            this.name = name;
            this.color = color;
        }

        public bool IsLayerVisible
        {
            // A color of 0 still counts as visible, and only negative values hide the layer.
            get { return color >= 0; }
        }
    }

    /// <summary>图形实体，属于一个图层。坐标均为测量坐标：x 北，y 东。</summary>
    public abstract class Entity
    {
        public Layer layer;
    }

    public class Point : Entity
    {
        public double x;
        public double y;
        public double z;

        public Point(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Line : Entity
    {
        public double x1;
        public double y1;
        public double x2;
        public double y2;
    }

    /// <summary>多段线（DXF POLYLINE/VERTEX，或 Shapefile 的线和面边界）。closed 时末点连回首点。</summary>
    public class Polyline : Entity
    {
        /// <summary>
        /// Drawing, picking and bounds use only the x and y of each vertex, and z is carried along
        /// unused.
        /// </summary>
        public List<Point> vertices = new List<Point>();
        public bool closed;
    }

    /// <summary>轻量多段线（DXF LWPOLYLINE）。</summary>
    public class LwPolyline : Polyline
    {
    }
}
