/*
 * Runs a modal dialog that collects a closed polyline, an EST point and a PV point, then inserts a
 * construction table at a picked point and can also tag the polyline's vertices. Init runs on Load
 * rather than in the constructor. It builds the controller over the designer's controls and a
 * fresh CC_Options. Each selection button stores its result in CurrentOptions. The insert button
 * copies the field values into CurrentOptions and requires CalculateDirection to succeed before it
 * draws anything.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Model;
using Nameless.SelneLor.Model.CC;
using Nameless.SelneLor.Model.Tables;
using Nameless.SelneLor.Resources;
using Nameless.SelneLor.Runtime;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;

namespace Nameless.SelneLor.View
{
    public partial class CC_Dialog : Form
	{
		private CC_DialogControlor ctrl;
		public CC_Options CurrentOptions;
		private SelectionOptions SelOpt;

		/// <summary>
		/// Until Load has run, ctrl and CurrentOptions are null, and every click handler uses them.
		/// </summary>
		private void Init()
		{
			Text = UI_CC_Dialog.Title_CC;
			ctrl = new CC_DialogControlor(tagStep1, tagStep2, tagStep3, tagEstPt, tagTxtSize,
												tagPreDecimal, tagRuOAz, tagLabeledSize, btn_selPolyline, btn_selEstPt, btn_selPV, btn_InsertarCuadro, btn_Close, fieldEst,
												fieldTextSize, fieldDecimalPoint, listRumboAzi, fieldLabeledTextSize, enableLabeled);
			CurrentOptions = new CC_Options();
		}

		public CC_Dialog(SelectionOptions selOpt)
		{
			this.InitializeComponent();
			this.SelOpt = selOpt;
		}

		private void CC_Dialog_Load(object sender, EventArgs e)
		{
			this.Init();
		}

		private void btn_selPolyline_Click(object sender, EventArgs e)
		{
			// The lambda returns null when the selection is cancelled or the polyline stays open.
			// That null then replaces any polyline chosen earlier.
			EditorUserInteractionWrapper<object, Polyline> edt = new EditorUserInteractionWrapper<object, Polyline>(this, (object[] data) =>
			{
				if (SelOpt.SelectParcel(out object obPl))
				{
					Polyline Pl = obPl as Polyline;

					// The polyline is accepted only if it reports Closed after ClosePoly;
					// otherwise the error is shown.
					Validator.ClosePoly(Pl);

					if (Pl.Closed)
						return Pl;

					MessageBox.Show(Errors.PlIsOpen);

					return null;
				}

				return null;
			});

			CurrentOptions.Pl = edt.Run();
		}

		private void btn_selEstPt_Click(object sender, EventArgs e) => CurrentOptions.PtEst = CC_Actions.SelectEST(this, CurrentOptions);

		private void btn_selPV_Click(object sender, EventArgs e) => CurrentOptions.PtPV = CC_Actions.SelectPV(this, CurrentOptions);

		private void btn_InsertarCuadro_Click(object sender, EventArgs e)
		{
			// Values are read when the button is clicked; casting the decimal values to int drops
			// any fractional part.
			CurrentOptions.IsAzimuth = ctrl.IsAzimuth;
			CurrentOptions.NumOfDecimals = (int)ctrl.FieldDecimal.Value;
			CurrentOptions.EnableVertexTagging = ctrl.EnableLabels.Checked;
			CurrentOptions.VertexStartIndex = (int)ctrl.FieldEst.Value;
			CurrentOptions.TextSize = (int)ctrl.FieldCCSize.Value;

			if (CurrentOptions.CalculateDirection())
			{
				EditorUserInteractionVoidWrapper<CC_Options> tPCC = new EditorUserInteractionVoidWrapper<CC_Options>(this, (CC_Options[] data) =>
				{
					// data[0] is the CurrentOptions instance passed to Run below.
					CC_Options opt = data[0];
					Picker p = new Picker(Notices.SelPt_InsCC);

					if (p.Point(out Point3d pt))
					{
						Table_CC table_CC = new Table_CC(opt);
						table_CC.Draw(pt);
					}

					// The editor regenerates even when the insertion-point pick is cancelled.
					Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
				});

				tPCC.Run(this.CurrentOptions);

				// Tagging runs after the table step even if no table was placed, using the index,
				// direction and start number held in CurrentOptions.
				if (CurrentOptions.EnableVertexTagging)
					Drawer.Tag(CurrentOptions.Pl, CurrentOptions.PtEstIndex, CurrentOptions.NextDirection, CurrentOptions.VertexStartIndex, (double)ctrl.FieldLabelSize.Value);
			}
		}

		private void btn_Close_Click(object sender, EventArgs e)
		{
			Close();
			Dispose();
		}
	}
}
