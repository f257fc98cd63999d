// Stand-in for the CAD system's plug-in API (Mrx.Plugin), which can't be had here: no CAD system,
// only an in-memory table of the objects drawn, with their points, extended data and colour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }

        public override string ToString() => FormattableString.Invariant($"({X}, {Y}, {Z})");
    }

    public class CadObject
    {
        public List<Point> Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B)? Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        static ulong Add(IEnumerable<Point> points)
        {
            Objects[++lastId] = new CadObject { Points = points.ToList() };
            return lastId;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Read(ref first, count));

        public static ulong LoftSolid(ref ulong first, int count) => Add(Read(ref first, count).SelectMany(id => Objects[id].Points));

        public static ulong BoolUnion(ref ulong first, int count)
        {
            ulong[] ids = Read(ref first, count);
            ulong union = Add(ids.SelectMany(id => Objects[id].Points));
            foreach (ulong id in ids) Objects.Remove(id);
            return union;
        }

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        static void Transform(ulong id, Func<Point, Point> map) => Objects[id].Points = Objects[id].Points.Select(map).ToList();

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            Transform(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Transform(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Objects[id].XData[key] = value;

        public static void SetObjectColor(ulong id, int r, int g, int b) => CCreateObject.Objects[id].Color = (r, g, b);
    }
}
