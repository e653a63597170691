/*
 * A modal form that lets the user pick a Civil 3D alignment and then insert its construction table
 * into the drawing. The controller built on Load takes charge of the labels, buttons and fields.
 * Selecting an alignment stores it in CurrentOptions.Axi. Inserting copies the decimals, text size
 * and bearing-or-azimuth choice into those same options, then asks for an insertion point and
 * draws a Table_CC_Aligment. Both AutoCAD interactions run through editor wrappers that take this
 * form as their owner.
 */
using Autodesk.Civil.DatabaseServices;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Model;
using Nameless.SelneLor.Civil.Resources;
using Nameless.SelneLor.Runtime;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Civil.Model.Tables;
using Nameless.SelneLor.Civil.Model;
using Autodesk.AutoCAD.DatabaseServices;

namespace Nameless.SelneLor.Civil.View
{
	public class CC_Aligment_Dialog : Form
	{

		public CC_Aligment_Options CurrentOptions;
		Control.CCAlignment_DialogControler ctrl;

		System.ComponentModel.IContainer components;
		System.Windows.Forms.GroupBox GrpCC;
		System.Windows.Forms.Label tagRuOAz;
		System.Windows.Forms.ComboBox listRumboAzi;
		System.Windows.Forms.NumericUpDown fieldDecimalPoint;
		System.Windows.Forms.Label tagPreDecimal;
		System.Windows.Forms.Button btn_Close;
		System.Windows.Forms.Label tagStep1;
		System.Windows.Forms.Button btn_InsertarCuadro;
		System.Windows.Forms.Button btn_selPolyline;
		System.Windows.Forms.NumericUpDown fieldTextSize;
		System.Windows.Forms.Label tagTxtSize;

		public CC_Aligment_Dialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs from the Load event rather than the constructor, so InitializeComponent has already
		/// created the controls the controller receives. Each load also starts with fresh options.
		/// </summary>
		void Init()
		{
			Text = UI_CCAlignment_Dialog.Title_CC;
			ctrl = new Control.CCAlignment_DialogControler(tagStep1, tagPreDecimal, tagRuOAz, tagTxtSize , btn_selPolyline, btn_InsertarCuadro, btn_Close, fieldTextSize, fieldDecimalPoint, listRumboAzi);

			CurrentOptions = new CC_Aligment_Options();
		}

		void CC_Aligment_Dialog_Load(object sender, EventArgs e)
		{
			Init();
		}

		void btn_selAligment_Click(object sender, EventArgs e)
		{
			// When Picker reports no entity, the lambda returns null. The wrapper's result
			// replaces CurrentOptions.Axi either way, so a failed pick can clear an earlier
			// choice.
			var res = new EditorUserInteractionWrapper<object,Alignment>(this, data => {
								
				if (new Picker(Notices.SelAligment, false).Entity( new System.Type[] { typeof(Alignment) } , out Entity ent ))
					return ent as Alignment;
				return null;
			
			}).Run();
			CurrentOptions.Axi = res;
		}

		void btn_InsertarCuadro_Click(object sender, EventArgs e)
		{
			// Values are read at click time, so whatever is in the fields when Insert is pressed
			// wins. The decimal and size values are cast to int, and the decimals field only
			// allows 1 to 8.
			CurrentOptions.IsAzimuth = ctrl.IsAzimuth;
			CurrentOptions.NumOfDecimals = (int)ctrl.FieldDecimal.Value;
			CurrentOptions.TextSize = (int)ctrl.FieldCCSize.Value;
			new EditorUserInteractionVoidWrapper<CC_Aligment_Options>(this, (data) =>
			{
				var options = data[0];

				Point3d insertionPoint = default;
				// If no point is picked, no table is drawn, but the editor still regenerates
				// afterwards.
				if (new Picker(Notices.SelPt_InsCC, false).Point(ref insertionPoint))
				{
					var axiTable = new Table_CC_Aligment(options);
					axiTable.Draw(insertionPoint);
				}

				Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
			}).Run(CurrentOptions);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		void InitializeComponent()
		{
			GrpCC = new System.Windows.Forms.GroupBox();
			fieldTextSize = new System.Windows.Forms.NumericUpDown();
			tagTxtSize = new System.Windows.Forms.Label();
			tagRuOAz = new System.Windows.Forms.Label();
			listRumboAzi = new System.Windows.Forms.ComboBox();
			fieldDecimalPoint = new System.Windows.Forms.NumericUpDown();
			tagPreDecimal = new System.Windows.Forms.Label();
			btn_Close = new System.Windows.Forms.Button();
			tagStep1 = new System.Windows.Forms.Label();
			btn_InsertarCuadro = new System.Windows.Forms.Button();
			btn_selPolyline = new System.Windows.Forms.Button();
			GrpCC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)fieldTextSize).BeginInit();
			((System.ComponentModel.ISupportInitialize)fieldDecimalPoint).BeginInit();
			SuspendLayout();
			// 
			// GrpCC
			// 
			GrpCC.Controls.Add(fieldTextSize);
			GrpCC.Controls.Add(tagTxtSize);
			GrpCC.Controls.Add(tagRuOAz);
			GrpCC.Controls.Add(listRumboAzi);
			GrpCC.Controls.Add(fieldDecimalPoint);
			GrpCC.Controls.Add(tagPreDecimal);
			GrpCC.Location = new System.Drawing.Point(15, 49);
			GrpCC.Name = "GrpCC";
			GrpCC.Size = new System.Drawing.Size(351, 114);
			GrpCC.TabIndex = 88;
			GrpCC.TabStop = false;
			GrpCC.Text = "Cuadro de construcción";
			// 
			// fieldTextSize
			// 
			fieldTextSize.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			fieldTextSize.Location = new System.Drawing.Point(201, 53);
			fieldTextSize.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			fieldTextSize.Name = "fieldTextSize";
			fieldTextSize.Size = new System.Drawing.Size(131, 20);
			fieldTextSize.TabIndex = 78;
			fieldTextSize.Value = new decimal(new int[] { 50, 0, 0, 0 });
			// 
			// tagTxtSize
			// 
			tagTxtSize.AutoSize = true;
			tagTxtSize.Location = new System.Drawing.Point(6, 55);
			tagTxtSize.Name = "tagTxtSize";
			tagTxtSize.Size = new System.Drawing.Size(162, 13);
			tagTxtSize.TabIndex = 79;
			tagTxtSize.Text = "Tamaño del Texto en el Cuadro :";
			// 
			// tagRuOAz
			// 
			tagRuOAz.AutoSize = true;
			tagRuOAz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			tagRuOAz.ForeColor = System.Drawing.Color.Blue;
			tagRuOAz.Location = new System.Drawing.Point(6, 85);
			tagRuOAz.Name = "tagRuOAz";
			tagRuOAz.Size = new System.Drawing.Size(152, 13);
			tagRuOAz.TabIndex = 77;
			tagRuOAz.Text = "Mostrar Rumbo o Azimut :";
			// 
			// listRumboAzi
			// 
			listRumboAzi.FormattingEnabled = true;
			listRumboAzi.Items.AddRange(new object[] { "Rumbo", "Azimut" });
			listRumboAzi.Location = new System.Drawing.Point(201, 83);
			listRumboAzi.Name = "listRumboAzi";
			listRumboAzi.Size = new System.Drawing.Size(131, 21);
			listRumboAzi.TabIndex = 76;
			listRumboAzi.Text = "Rumbo";
			// 
			// fieldDecimalPoint
			// 
			fieldDecimalPoint.Location = new System.Drawing.Point(201, 23);
			fieldDecimalPoint.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
			fieldDecimalPoint.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			fieldDecimalPoint.Name = "fieldDecimalPoint";
			fieldDecimalPoint.Size = new System.Drawing.Size(131, 20);
			fieldDecimalPoint.TabIndex = 62;
			fieldDecimalPoint.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// tagPreDecimal
			// 
			tagPreDecimal.AutoSize = true;
			tagPreDecimal.Location = new System.Drawing.Point(6, 25);
			tagPreDecimal.Name = "tagPreDecimal";
			tagPreDecimal.Size = new System.Drawing.Size(97, 13);
			tagPreDecimal.TabIndex = 71;
			tagPreDecimal.Text = "Precision Decimal :";
			// 
			// btn_Close
			// 
			btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btn_Close.Location = new System.Drawing.Point(271, 169);
			btn_Close.Name = "btn_Close";
			btn_Close.Size = new System.Drawing.Size(95, 33);
			btn_Close.TabIndex = 87;
			btn_Close.Text = "Terminado";
			btn_Close.UseVisualStyleBackColor = true;
			// 
			// tagStep1
			// 
			tagStep1.AutoSize = true;
			tagStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold);
			tagStep1.Location = new System.Drawing.Point(15, 19);
			tagStep1.Name = "tagStep1";
			tagStep1.Size = new System.Drawing.Size(63, 15);
			tagStep1.TabIndex = 84;
			tagStep1.Text = "Paso 1 : ";
			// 
			// btn_InsertarCuadro
			// 
			btn_InsertarCuadro.Location = new System.Drawing.Point(163, 169);
			btn_InsertarCuadro.Name = "btn_InsertarCuadro";
			btn_InsertarCuadro.Size = new System.Drawing.Size(98, 33);
			btn_InsertarCuadro.TabIndex = 83;
			btn_InsertarCuadro.Text = "Insertar Cuadro ";
			btn_InsertarCuadro.UseVisualStyleBackColor = true;
			btn_InsertarCuadro.Click += btn_InsertarCuadro_Click;
			// 
			// btn_selPolyline
			// 
			btn_selPolyline.Location = new System.Drawing.Point(146, 11);
			btn_selPolyline.Name = "btn_selPolyline";
			btn_selPolyline.Size = new System.Drawing.Size(220, 32);
			btn_selPolyline.TabIndex = 80;
			btn_selPolyline.Text = "Seleccionar Alineamiento";
			btn_selPolyline.UseVisualStyleBackColor = true;
			btn_selPolyline.Click += btn_selAligment_Click;
			// 
			// CC_Aligment_Dialog
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(384, 211);
			Controls.Add(GrpCC);
			Controls.Add(btn_Close);
			Controls.Add(tagStep1);
			Controls.Add(btn_InsertarCuadro);
			Controls.Add(btn_selPolyline);
			MaximizeBox = false;
			MaximumSize = new System.Drawing.Size(400, 250);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(400, 250);
			Name = "CC_Aligment_Dialog";
			Text = "CC_Aligment_Dialog";
			Load += CC_Aligment_Dialog_Load;
			GrpCC.ResumeLayout(false);
			GrpCC.PerformLayout();
			((System.ComponentModel.ISupportInitialize)fieldTextSize).EndInit();
			((System.ComponentModel.ISupportInitialize)fieldDecimalPoint).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion
	}
}
