// Stand-in for the Wkx geometry library: the geometry types that user objects are drawn and edited
// with (longitude in X, latitude in Y), their bounding box, and their WKT text form, which
// NetTopologySuite's WKT reader and writer parse and produce.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.IO;
using Nts = NetTopologySuite.Geometries;

namespace Wkx
{
    public enum GeometryType
    {
        Point = 1,
        LineString = 2,
        Polygon = 3,
        MultiPoint = 4,
        MultiLineString = 5,
        MultiPolygon = 6,
        GeometryCollection = 7
    }

    /// <summary>
    /// Names the WKT text form in Geometry.Deserialize and Geometry.SerializeString.
    /// </summary>
    public class WktSerializer
    {
    }

    public abstract class Geometry
    {
        private static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        public abstract GeometryType GeometryType { get; }

        /// <summary>
        /// Every point of the geometry, rings and members included.
        /// </summary>
        internal abstract IEnumerable<Point> AllPoints { get; }

        internal abstract Nts.Geometry ToNts(Nts.GeometryFactory factory);

        public BoundingBox GetBoundingBox()
        {
            var points = AllPoints.Where(p => p.X.HasValue && p.Y.HasValue).ToList();
            if (points.Count == 0)
            {
                return new BoundingBox(double.NaN, double.NaN, double.NaN, double.NaN);
            }

            return new BoundingBox(points.Min(p => p.X.Value), points.Min(p => p.Y.Value), points.Max(p => p.X.Value), points.Max(p => p.Y.Value));
        }

        /// <summary>
        /// The type argument is ignored and NetTopologySuite parses the text, so a Z or M ordinate
        /// is lost here, unlike Wkx, which keeps it.
        /// </summary>
        public static Geometry Deserialize<T>(string value) where T : WktSerializer
        {
            return FromNts(new WKTReader().Read(value));
        }

        public string SerializeString<T>() where T : WktSerializer
        {
            return new WKTWriter().Write(ToNts(Factory));
        }

        private static Geometry FromNts(Nts.Geometry geometry)
        {
            switch (geometry)
            {
                case Nts.Point point:
                    return point.IsEmpty ? new Point() : new Point(point.X, point.Y);
                case Nts.LineString lineString:
                    return new LineString(lineString.Coordinates.Select(c => new Point(c.X, c.Y)));
                case Nts.Polygon polygon:
                    return new Polygon(polygon.ExteriorRing.Coordinates.Select(c => new Point(c.X, c.Y)))
                    {
                        InteriorRings = polygon.InteriorRings.Select(r => (LineString)FromNts(r)).ToList()
                    };
                case Nts.MultiPoint multiPoint:
                    return new MultiPoint(multiPoint.Geometries.Select(g => (Point)FromNts(g)));
                case Nts.MultiLineString multiLineString:
                    return new MultiLineString(multiLineString.Geometries.Select(g => (LineString)FromNts(g)));
                case Nts.MultiPolygon multiPolygon:
                    return new MultiPolygon(multiPolygon.Geometries.Select(g => (Polygon)FromNts(g)));
                case Nts.GeometryCollection collection:
                    return new GeometryCollection(collection.Geometries.Select(FromNts));
                default:
                    throw new NotSupportedException(geometry.GeometryType);
            }
        }

        internal static Nts.Coordinate[] Coordinates(IEnumerable<Point> points)
        {
            return points.Select(p => new Nts.Coordinate(p.X.GetValueOrDefault(), p.Y.GetValueOrDefault())).ToArray();
        }
    }

    public class BoundingBox
    {
        public BoundingBox(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }

        public double XMin { get; }
        public double YMin { get; }
        public double XMax { get; }
        public double YMax { get; }
    }
}
