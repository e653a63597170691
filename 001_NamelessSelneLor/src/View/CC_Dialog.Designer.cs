namespace Nameless.SelneLor.View
{
    partial class CC_Dialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label tagRuOAz;
        private System.Windows.Forms.ComboBox listRumboAzi;
        private System.Windows.Forms.CheckBox enableLabeled;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Label tagLabeledSize;
        private System.Windows.Forms.NumericUpDown fieldLabeledTextSize;
        private System.Windows.Forms.Label tagPreDecimal;
        private System.Windows.Forms.Label tagTxtSize;
        private System.Windows.Forms.Label tagEstPt;
        private System.Windows.Forms.Label tagStep3;
        private System.Windows.Forms.Label tagStep2;
        private System.Windows.Forms.Label tagStep1;
        private System.Windows.Forms.Button btn_InsertarCuadro;
        private System.Windows.Forms.NumericUpDown fieldTextSize;
        private System.Windows.Forms.NumericUpDown fieldDecimalPoint;
        private System.Windows.Forms.NumericUpDown fieldEst;
        private System.Windows.Forms.Button btn_selPV;
        private System.Windows.Forms.Button btn_selEstPt;
        private System.Windows.Forms.Button btn_selPolyline;
        private System.Windows.Forms.GroupBox GrpCC;
        private System.Windows.Forms.GroupBox GrpLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tagRuOAz = new System.Windows.Forms.Label();
            this.listRumboAzi = new System.Windows.Forms.ComboBox();
            this.enableLabeled = new System.Windows.Forms.CheckBox();
            this.btn_Close = new System.Windows.Forms.Button();
            this.tagLabeledSize = new System.Windows.Forms.Label();
            this.fieldLabeledTextSize = new System.Windows.Forms.NumericUpDown();
            this.tagPreDecimal = new System.Windows.Forms.Label();
            this.tagTxtSize = new System.Windows.Forms.Label();
            this.tagEstPt = new System.Windows.Forms.Label();
            this.tagStep3 = new System.Windows.Forms.Label();
            this.tagStep2 = new System.Windows.Forms.Label();
            this.tagStep1 = new System.Windows.Forms.Label();
            this.btn_InsertarCuadro = new System.Windows.Forms.Button();
            this.fieldTextSize = new System.Windows.Forms.NumericUpDown();
            this.fieldDecimalPoint = new System.Windows.Forms.NumericUpDown();
            this.fieldEst = new System.Windows.Forms.NumericUpDown();
            this.btn_selPV = new System.Windows.Forms.Button();
            this.btn_selEstPt = new System.Windows.Forms.Button();
            this.btn_selPolyline = new System.Windows.Forms.Button();
            this.GrpCC = new System.Windows.Forms.GroupBox();
            this.GrpLabel = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.fieldLabeledTextSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldTextSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldDecimalPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldEst)).BeginInit();
            this.GrpCC.SuspendLayout();
            this.GrpLabel.SuspendLayout();
            base.SuspendLayout();

            // tagRuOAz
            this.tagRuOAz.AutoSize = true;
            this.tagRuOAz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tagRuOAz.ForeColor = System.Drawing.Color.Blue;
            this.tagRuOAz.Location = new System.Drawing.Point(6, 114);
            this.tagRuOAz.Name = "tagRuOAz";
            this.tagRuOAz.Size = new System.Drawing.Size(152, 13);
            this.tagRuOAz.TabIndex = 77;
            this.tagRuOAz.Text = "Mostrar Rumbo o Azimut :";

            // listRumboAzi
            this.listRumboAzi.FormattingEnabled = true;
            this.listRumboAzi.Items.AddRange(new object[] {
                "Rumbo",
                "Azimut"});
            this.listRumboAzi.Location = new System.Drawing.Point(201, 111);
            this.listRumboAzi.Name = "listRumboAzi";
            this.listRumboAzi.Size = new System.Drawing.Size(131, 21);
            this.listRumboAzi.TabIndex = 76;
            this.listRumboAzi.Text = "Rumbo";

            // enableLabeled
            this.enableLabeled.AutoSize = true;
            this.enableLabeled.Checked = true;
            this.enableLabeled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableLabeled.Location = new System.Drawing.Point(13, 31);
            this.enableLabeled.Name = "enableLabeled";
            this.enableLabeled.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.enableLabeled.Size = new System.Drawing.Size(109, 17);
            this.enableLabeled.TabIndex = 75;
            this.enableLabeled.Text = "Etiquetar Vertices";
            this.enableLabeled.UseVisualStyleBackColor = true;

            // btn_Close
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(283, 395);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(95, 33);
            this.btn_Close.TabIndex = 74;
            this.btn_Close.Text = "Terminado";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);

            // tagLabeledSize
            this.tagLabeledSize.AutoSize = true;
            this.tagLabeledSize.Location = new System.Drawing.Point(13, 51);
            this.tagLabeledSize.Name = "tagLabeledSize";
            this.tagLabeledSize.Size = new System.Drawing.Size(158, 13);
            this.tagLabeledSize.TabIndex = 73;
            this.tagLabeledSize.Text = "Tamaño del Texto en Etiquetas:";

            // fieldLabeledTextSize
            this.fieldLabeledTextSize.Increment = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.fieldLabeledTextSize.Location = new System.Drawing.Point(201, 44);
            this.fieldLabeledTextSize.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.fieldLabeledTextSize.Name = "fieldLabeledTextSize";
            this.fieldLabeledTextSize.Size = new System.Drawing.Size(131, 20);
            this.fieldLabeledTextSize.TabIndex = 72;
            this.fieldLabeledTextSize.Value = new decimal(new int[] {
                50,
                0,
                0,
                0});

            // tagPreDecimal
            this.tagPreDecimal.AutoSize = true;
            this.tagPreDecimal.Location = new System.Drawing.Point(6, 84);
            this.tagPreDecimal.Name = "tagPreDecimal";
            this.tagPreDecimal.Size = new System.Drawing.Size(97, 13);
            this.tagPreDecimal.TabIndex = 71;
            this.tagPreDecimal.Text = "Precision Decimal :";

            // tagTxtSize
            this.tagTxtSize.AutoSize = true;
            this.tagTxtSize.Location = new System.Drawing.Point(6, 57);
            this.tagTxtSize.Name = "tagTxtSize";
            this.tagTxtSize.Size = new System.Drawing.Size(162, 13);
            this.tagTxtSize.TabIndex = 70;
            this.tagTxtSize.Text = "Tamaño del Texto en el Cuadro :";

            // tagEstPt
            this.tagEstPt.AutoSize = true;
            this.tagEstPt.Location = new System.Drawing.Point(6, 28);
            this.tagEstPt.Name = "tagEstPt";
            this.tagEstPt.Size = new System.Drawing.Size(139, 13);
            this.tagEstPt.TabIndex = 69;
            this.tagEstPt.Text = "Numero de Estacion Inicial :";

            // tagStep3
            this.tagStep3.AutoSize = true;
            this.tagStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75f, System.Drawing.FontStyle.Bold);
            this.tagStep3.Location = new System.Drawing.Point(24, 120);
            this.tagStep3.Name = "tagStep3";
            this.tagStep3.Size = new System.Drawing.Size(63, 15);
            this.tagStep3.TabIndex = 67;
            this.tagStep3.Text = "Paso 3 : ";

            // tagStep2
            this.tagStep2.AutoSize = true;
            this.tagStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75f, System.Drawing.FontStyle.Bold);
            this.tagStep2.Location = new System.Drawing.Point(24, 71);
            this.tagStep2.Name = "tagStep2";
            this.tagStep2.Size = new System.Drawing.Size(63, 15);
            this.tagStep2.TabIndex = 66;
            this.tagStep2.Text = "Paso 2 : ";

            // tagStep1
            this.tagStep1.AutoSize = true;
            this.tagStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75f, System.Drawing.FontStyle.Bold);
            this.tagStep1.Location = new System.Drawing.Point(24, 25);
            this.tagStep1.Name = "tagStep1";
            this.tagStep1.Size = new System.Drawing.Size(63, 15);
            this.tagStep1.TabIndex = 65;
            this.tagStep1.Text = "Paso 1 : ";

            // btn_InsertarCuadro
            this.btn_InsertarCuadro.Location = new System.Drawing.Point(175, 395);
            this.btn_InsertarCuadro.Name = "btn_InsertarCuadro";
            this.btn_InsertarCuadro.Size = new System.Drawing.Size(98, 33);
            this.btn_InsertarCuadro.TabIndex = 64;
            this.btn_InsertarCuadro.Text = "Insertar Cuadro ";
            this.btn_InsertarCuadro.UseVisualStyleBackColor = true;
            this.btn_InsertarCuadro.Click += new System.EventHandler(this.btn_InsertarCuadro_Click);

            // fieldTextSize
            this.fieldTextSize.Increment = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.fieldTextSize.Location = new System.Drawing.Point(201, 55);
            this.fieldTextSize.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.fieldTextSize.Name = "fieldTextSize";
            this.fieldTextSize.Size = new System.Drawing.Size(131, 20);
            this.fieldTextSize.TabIndex = 63;
            this.fieldTextSize.Value = new decimal(new int[] {
                50,
                0,
                0,
                0});

            // fieldDecimalPoint
            this.fieldDecimalPoint.Location = new System.Drawing.Point(201, 82);
            this.fieldDecimalPoint.Maximum = new decimal(new int[] {
                8,
                0,
                0,
                0});
            this.fieldDecimalPoint.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.fieldDecimalPoint.Name = "fieldDecimalPoint";
            this.fieldDecimalPoint.Size = new System.Drawing.Size(131, 20);
            this.fieldDecimalPoint.TabIndex = 62;
            this.fieldDecimalPoint.Value = new decimal(new int[] {
                2,
                0,
                0,
                0});

            // fieldEst
            this.fieldEst.Location = new System.Drawing.Point(201, 26);
            this.fieldEst.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.fieldEst.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.fieldEst.Name = "fieldEst";
            this.fieldEst.Size = new System.Drawing.Size(131, 20);
            this.fieldEst.TabIndex = 61;
            this.fieldEst.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});

            // btn_selPV
            this.btn_selPV.Location = new System.Drawing.Point(129, 112);
            this.btn_selPV.Name = "btn_selPV";
            this.btn_selPV.Size = new System.Drawing.Size(220, 32);
            this.btn_selPV.TabIndex = 59;
            this.btn_selPV.Text = "Seleccionar Punto Visado (PV)";
            this.btn_selPV.UseVisualStyleBackColor = true;
            this.btn_selPV.Click += new System.EventHandler(this.btn_selPV_Click);

            // btn_selEstPt
            this.btn_selEstPt.Location = new System.Drawing.Point(129, 63);
            this.btn_selEstPt.Name = "btn_selEstPt";
            this.btn_selEstPt.Size = new System.Drawing.Size(220, 32);
            this.btn_selEstPt.TabIndex = 58;
            this.btn_selEstPt.Text = "Seleccionar Punto Ocupado (EST)";
            this.btn_selEstPt.UseVisualStyleBackColor = true;
            this.btn_selEstPt.Click += new System.EventHandler(this.btn_selEstPt_Click);

            // btn_selPolyline
            this.btn_selPolyline.Location = new System.Drawing.Point(129, 17);
            this.btn_selPolyline.Name = "btn_selPolyline";
            this.btn_selPolyline.Size = new System.Drawing.Size(220, 32);
            this.btn_selPolyline.TabIndex = 57;
            this.btn_selPolyline.Text = "Seleccionar Polilinea Cerrada";
            this.btn_selPolyline.UseVisualStyleBackColor = true;
            this.btn_selPolyline.Click += new System.EventHandler(this.btn_selPolyline_Click);

            // GrpCC
            this.GrpCC.Controls.Add(this.tagEstPt);
            this.GrpCC.Controls.Add(this.tagRuOAz);
            this.GrpCC.Controls.Add(this.fieldEst);
            this.GrpCC.Controls.Add(this.listRumboAzi);
            this.GrpCC.Controls.Add(this.fieldDecimalPoint);
            this.GrpCC.Controls.Add(this.fieldTextSize);
            this.GrpCC.Controls.Add(this.tagTxtSize);
            this.GrpCC.Controls.Add(this.tagPreDecimal);
            this.GrpCC.Location = new System.Drawing.Point(27, 160);
            this.GrpCC.Name = "GrpCC";
            this.GrpCC.Size = new System.Drawing.Size(351, 147);
            this.GrpCC.TabIndex = 78;
            this.GrpCC.TabStop = false;
            this.GrpCC.Text = "Cuadro de construcción";

            // GrpLabel
            this.GrpLabel.Controls.Add(this.enableLabeled);
            this.GrpLabel.Controls.Add(this.fieldLabeledTextSize);
            this.GrpLabel.Controls.Add(this.tagLabeledSize);
            this.GrpLabel.Location = new System.Drawing.Point(27, 313);
            this.GrpLabel.Name = "GrpLabel";
            this.GrpLabel.Size = new System.Drawing.Size(351, 76);
            this.GrpLabel.TabIndex = 79;
            this.GrpLabel.TabStop = false;
            this.GrpLabel.Text = "Etiquetado";

            // CC_Dialog
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(393, 439);
            base.Controls.Add(this.GrpLabel);
            base.Controls.Add(this.GrpCC);
            base.Controls.Add(this.btn_Close);
            base.Controls.Add(this.tagStep3);
            base.Controls.Add(this.tagStep2);
            base.Controls.Add(this.tagStep1);
            base.Controls.Add(this.btn_InsertarCuadro);
            base.Controls.Add(this.btn_selPV);
            base.Controls.Add(this.btn_selEstPt);
            base.Controls.Add(this.btn_selPolyline);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "CC_Dialog";
            this.Text = "CC_Dialog";
            base.Load += new System.EventHandler(this.CC_Dialog_Load);

            ((System.ComponentModel.ISupportInitialize)(this.fieldLabeledTextSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldTextSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldDecimalPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldEst)).EndInit();
            this.GrpCC.ResumeLayout(false);
            this.GrpCC.PerformLayout();
            this.GrpLabel.ResumeLayout(false);
            this.GrpLabel.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
