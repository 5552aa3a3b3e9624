/*
 * Reads a CAD drawing file, returns its creation and modification times and comments through out
 * parameters, and can append view geometry from the active viewport to a caller-supplied list. Any
 * exception ends the call with a false result instead of propagating.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Cad.IO;

namespace BrileLin
{
    public class Services
    {

        public bool LoadDrawing(string filename, bool doins, int dibwidth, int dibheight, 
                                             List<double> pts, out System.DateTime created, 
                                             out System.DateTime updated, out string description) 
        {
            // Out parameters are set before the try so a failed read still leaves defined values:
            // MinValue times and an empty description.
            created = DateTime.MinValue;
            updated = DateTime.MinValue;
            description = String.Empty;
            try {
                DxfModel dxf = WW.Cad.IO.CadReader.Read(filename);   
                created = dxf.SummaryInfo.CreationDateTime;
                updated = dxf.SummaryInfo.ModifiedDateTime;
                description = dxf.SummaryInfo.Comments;
                if (doins) { 
                    if (dxf.Header.ShowModelSpace)  {
                        foreach(DxfVPort p in dxf.VPorts) {
                            // Each viewport named "*Active" appends 18 values in a fixed order, so
                            // two such entries would add 36; pts is never cleared.
                            if (p.Name == "*Active") {
                                pts.Add(dxf.Header.InsertionBase.X);
                                pts.Add(dxf.Header.InsertionBase.Y);
                                pts.Add(dxf.Header.InsertionBase.Z);
                                pts.Add(p.BottomLeft.X);
                                pts.Add(p.BottomLeft.Y);
                                pts.Add(p.TopRight.X);
                                pts.Add(p.TopRight.Y);
								pts.Add(p.Target.X);
                                pts.Add(p.Target.Y);
                                pts.Add(p.Target.Z);
                                pts.Add(p.Direction.X);
                                pts.Add(p.Direction.Y);
                                pts.Add(p.Direction.Z);
								// View width is derived from height, e.g. height 10 and aspect
								// ratio 1.5 give 15.
								pts.Add(p.Height * p.AspectRatio);
								pts.Add(p.Height);
								pts.Add(p.TwistAngle);
								pts.Add(p.Center.X);
								pts.Add(p.Center.Y);
                            }
                        }
                    }
                    
                }
                // True even when doins is set but nothing was appended.
                return true;
            }
            catch (System.Exception) {
                // Out values already read before the failure keep those values, not the defaults.
                return false;
            }
            
        }
    }
}
