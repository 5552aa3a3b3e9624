// Stand-in for the WW.Cad drawing library (no registry serves it): reads ASCII DXF only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using WW.Cad.Model;
using WW.Cad.Model.Tables;

namespace WW.Cad.Model
{
    public class Point3D { public double X, Y, Z; }
    public class DxfSummaryInfo { public DateTime CreationDateTime, ModifiedDateTime; public string Comments = ""; }
    public class DxfHeader { public bool ShowModelSpace; public Point3D InsertionBase = new Point3D(); }

    public class DxfModel
    {
        public DxfSummaryInfo SummaryInfo = new DxfSummaryInfo();
        public DxfHeader Header = new DxfHeader();
        public List<DxfVPort> VPorts = new List<DxfVPort>();
    }
}

namespace WW.Cad.Model.Tables
{
    public class DxfVPort
    {
        public string Name;
        public Point3D BottomLeft, TopRight, Center, Direction, Target;
        public double Height, AspectRatio, TwistAngle;
    }
}

namespace WW.Cad.IO
{
    // An entry (code 0) or header variable (code 9); each code keeps its first value.
    class Record : Dictionary<int, string>
    {
        public string Text(int code) { return this.GetValueOrDefault(code, ""); }
        public double Number(int code) { return double.Parse(this.GetValueOrDefault(code, "0"), CultureInfo.InvariantCulture); }
        public Point3D Point(int code) { return new Point3D { X = Number(code), Y = Number(code + 10), Z = Number(code + 20) }; }
        // Julian day number and fraction of the day; 2451545 is 1 January 2000.
        public DateTime Date() { return new DateTime(2000, 1, 1).AddDays(Number(40) - 2451545); }
    }

    public static class CadReader
    {
        /// <summary>
        /// Parses only ASCII DXF as code and value line pairs, and fills only the two dates, tile
        /// mode, insertion base, DWGPROPS comment and viewport rows, which is less than the
        /// library's reader loads.
        /// </summary>
        public static DxfModel Read(string filename)
        {
            List<Record> records = new List<Record>();
            string[] lines = File.ReadAllLines(filename);
            for (int i = 0; i + 1 < lines.Length; i += 2) {
                int code = int.Parse(lines[i]);
                if (code == 0 || code == 9) {
                    records.Add(new Record());
                }
                records[^1].TryAdd(code, lines[i + 1].Trim());
            }
            DxfModel dxf = new DxfModel();
            foreach (Record r in records) {
                switch (r.Text(0) + r.Text(9)) {
                    case "$TDCREATE": dxf.SummaryInfo.CreationDateTime = r.Date(); break;
                    case "$TDUPDATE": dxf.SummaryInfo.ModifiedDateTime = r.Date(); break;
                    case "$TILEMODE": dxf.Header.ShowModelSpace = r.Number(70) == 1; break;
                    case "$INSBASE": dxf.Header.InsertionBase = r.Point(10); break;
                    case "XRECORD" when r.Text(1) == "DWGPROPS COOKIE": dxf.SummaryInfo.Comments = r.Text(6); break;
                    case "VPORT": dxf.VPorts.Add(new DxfVPort { Name = r.Text(2), BottomLeft = r.Point(10),
                        TopRight = r.Point(11), Center = r.Point(12), Direction = r.Point(16), Target = r.Point(17),
                        Height = r.Number(40), AspectRatio = r.Number(41), TwistAngle = r.Number(51) }); break;
                }
            }
            return dxf;
        }
    }
}
