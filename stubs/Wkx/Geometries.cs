// Stand-in for the Wkx geometry library: points, lines, polygons and their collections.
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace Wkx
{
    public class Point : Geometry
    {
        /// <summary>
        /// The empty point (POINT EMPTY): no coordinates.
        /// </summary>
        public Point()
        {
        }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Only X and Y are kept. Wkx's Point also has Z and M, which this stub drops.
        /// </summary>
        public double? X { get; }
        public double? Y { get; }

        public override GeometryType GeometryType => GeometryType.Point;

        internal override IEnumerable<Point> AllPoints => new[] { this };

        internal override Nts.Geometry ToNts(Nts.GeometryFactory factory)
        {
            return X.HasValue && Y.HasValue ? factory.CreatePoint(new Nts.Coordinate(X.Value, Y.Value)) : factory.CreatePoint();
        }
    }

    public class LineString : Geometry
    {
        public LineString(IEnumerable<Point> points)
        {
            Points = points.ToList();
        }

        public List<Point> Points { get; }

        public override GeometryType GeometryType => GeometryType.LineString;

        internal override IEnumerable<Point> AllPoints => Points;

        internal override Nts.Geometry ToNts(Nts.GeometryFactory factory)
        {
            return factory.CreateLineString(Coordinates(Points));
        }
    }

    public class Polygon : Geometry
    {
        /// <summary>
        /// A polygon whose exterior ring runs through the points (the first repeated at the end).
        /// </summary>
        public Polygon(IEnumerable<Point> exteriorRing)
        {
            ExteriorRing = new LineString(exteriorRing);
            InteriorRings = new List<LineString>();
        }

        public LineString ExteriorRing { get; }

        public List<LineString> InteriorRings { get; set; }

        public override GeometryType GeometryType => GeometryType.Polygon;

        internal override IEnumerable<Point> AllPoints => ExteriorRing.Points.Concat(InteriorRings.SelectMany(r => r.Points));

        internal override Nts.Geometry ToNts(Nts.GeometryFactory factory)
        {
            return factory.CreatePolygon(factory.CreateLinearRing(Coordinates(ExteriorRing.Points)),
                InteriorRings.Select(r => factory.CreateLinearRing(Coordinates(r.Points))).ToArray());
        }
    }

    public abstract class MultiGeometry<T> : Geometry where T : Geometry
    {
        protected MultiGeometry(IEnumerable<T> geometries)
        {
            Geometries = geometries.ToList();
        }

        public List<T> Geometries { get; }

        internal override IEnumerable<Point> AllPoints => Geometries.SelectMany(g => g.AllPoints);

        internal override Nts.Geometry ToNts(Nts.GeometryFactory factory)
        {
            return factory.BuildGeometry(Geometries.Select(g => g.ToNts(factory)));
        }
    }

    public class MultiPoint : MultiGeometry<Point>
    {
        public MultiPoint(IEnumerable<Point> points) : base(points)
        {
        }

        public override GeometryType GeometryType => GeometryType.MultiPoint;
    }

    public class MultiLineString : MultiGeometry<LineString>
    {
        public MultiLineString(IEnumerable<LineString> lineStrings) : base(lineStrings)
        {
        }

        public override GeometryType GeometryType => GeometryType.MultiLineString;
    }

    public class MultiPolygon : MultiGeometry<Polygon>
    {
        public MultiPolygon(IEnumerable<Polygon> polygons) : base(polygons)
        {
        }

        public override GeometryType GeometryType => GeometryType.MultiPolygon;
    }

    public class GeometryCollection : MultiGeometry<Geometry>
    {
        public GeometryCollection(IEnumerable<Geometry> geometries) : base(geometries)
        {
        }

        public override GeometryType GeometryType => GeometryType.GeometryCollection;

        internal override Nts.Geometry ToNts(Nts.GeometryFactory factory)
        {
            return factory.CreateGeometryCollection(Geometries.Select(g => g.ToNts(factory)).ToArray());
        }
    }
}
