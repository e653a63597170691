using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Model;
using System.Collections.Generic;

namespace Nameless.SelneLor.Civil.Model
{
	public class CC_Aligment_Options : OptionsCC
	{


		public Alignment Axi;

		/// <summary>
		/// Axi must be set before this is read. Example: a length of 1523.456 with 2 decimals gives
		/// "LONGITUD: 1,523.46 m".
		/// </summary>
		public string LengthFormatted => $"LONGITUD: {StringUtility.FormatNumber( Axi.Length , NumOfDecimals):N} m";

		/// <summary>
		/// The opening row at the alignment's start (PST, zero distance), then a row per entity in
		/// order: its start and end stations with their types (PC and PT bound an arc, PST a tangent
		/// point that is neither), the chord's bearing and length, and for an arc its curve length,
		/// sub-tangent and PI station. Each row's coordinates are its entity's end point.
		/// 001's CC_Options.ProcessPolyline is its twin for polylines.
		/// </summary>
		public List<CC_Aligment_Row> ProcessAligment()
		{
			var rows = new List<CC_Aligment_Row>();
			int count = Axi.Entities.Count;

			for (int i = 0; i < count; i++)
			{
				var ent = (AlignmentCurve)Axi.Entities.GetEntityByOrder(i);
				Point2d start = ent.StartPoint, end = ent.EndPoint;

				if (i == 0)
					rows.Add(new CC_Aligment_Row(Axi, NumOfDecimals, IsAzimuth, ent.StartStation, new Point3d(start.X, start.Y, 0)) { Distancia = 0 });

				var row = new CC_Aligment_Row(Axi, NumOfDecimals, IsAzimuth, ent.EndStation, new Point3d(end.X, end.Y, 0))
				{
					EstStation = ent.StartStation,
					PvStation = ent.EndStation,
					Cuerda = double.NaN,
				};
				row.ExtractFromLineSegment(start, end);
				row.Distancia = start.GetDistanceTo(end);

				if (ent is AlignmentArc arc)
				{
					row.StartStation = StationType.PC;
					row.EndStation = StationType.PT;
					row.Cuerda = arc.Length;
					row.SubTangent = arc.ExternalTangent;
					row.PiStation = arc.PIStation;
				}
				else
				{
					row.StartStation = i > 0 && Axi.Entities.GetEntityByOrder(i - 1) is AlignmentArc ? StationType.PT : StationType.PST;
					row.EndStation = i < count - 1 && Axi.Entities.GetEntityByOrder(i + 1) is AlignmentArc ? StationType.PC : StationType.PST;
				}
				rows.Add(row);
			}

			return rows;
		}
	}
}
