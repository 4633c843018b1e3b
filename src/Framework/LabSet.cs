/*
 * Provides a fixed dialog where the user enters a label sheet layout (name, margins, spans, label
 * width and height, row and column counts) and previews it to scale. Public properties read and
 * write the input controls directly, and the OK and Cancel buttons close the dialog with their
 * DialogResult. Each change or validation of a numeric control runs CheckValue. When width fits
 * the horizontal span and height fits the vertical span, CheckValue copies the control values into
 * the private underscore fields and the preview is redrawn. DrawPanel reads only those fields, so
 * it shows the last accepted layout, and before any accepted check their initial zeros draw the
 * label at zero size.
 */
namespace ObdaLin.Framework
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for LabSet.
	/// </summary>
	internal class LabSet : System.Windows.Forms.Form
	{
		/// <summary>
		/// Last layout accepted by CheckValue, each field mirroring one control (e.g. _LabXi
		/// mirrors LabX, _LabYHi mirrors LabYW). A rejected entry leaves these and the preview
		/// unchanged.
		/// </summary>
		private decimal _LabXi= 0;
		private decimal _LabYi = 0;
		private decimal _LabXWi = 0;
		private decimal _LabYHi = 0;
		private decimal _LabWi = 0;
		private decimal _LabHi = 0;
		private int _LabRowi = 0;
		private int _LabColi = 0;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.NumericUpDown LabY;
		private System.Windows.Forms.NumericUpDown LabX;
		private System.Windows.Forms.NumericUpDown LabXW;
		private System.Windows.Forms.NumericUpDown LabYW;
		private System.Windows.Forms.NumericUpDown LabW;
		private System.Windows.Forms.NumericUpDown LabH;
		private System.Windows.Forms.NumericUpDown LabRow;
		private System.Windows.Forms.NumericUpDown LabCol;
		private System.Windows.Forms.TextBox LabName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;


		/// <summary>
		/// Getters read the control, not the cached field, so a caller sees the current entry even
		/// if CheckValue rejected it. Setting a value outside the control's Minimum and Maximum
		/// throws ArgumentOutOfRangeException. A setter that changes the value raises ValueChanged,
		/// which runs CheckValue.
		/// </summary>
		public decimal LabXi
		{
			get
			{
				return this.LabX.Value;
			}
			set
			{
				this.LabX.Value = value;
			}
		}

		public decimal LabYi
		{
			get
			{
				return this.LabY.Value;
			}
			set
			{
				this.LabY.Value = value;
			}
		}

		public decimal LabXWi
		{
			get
			{
				return this.LabXW.Value;
			}
			set
			{
				this.LabXW.Value = value;
			}
		}

		/// <summary>
		/// LabYHi is backed by the LabYW control.
		/// </summary>
		public decimal LabYHi
		{
			get
			{
				return this.LabYW.Value;
			}
			set
			{
				this.LabYW.Value = value;
			}
		}

		public decimal LabWi
		{
			get
			{
				return this.LabW.Value;
			}
			set
			{
				this.LabW.Value = value;
			}
		}

		public decimal LabHi
		{
			get
			{
				return this.LabH.Value;
			}
			set
			{
				this.LabH.Value = value;
			}
		}

		/// <summary>
		/// LabRow and LabCol have no decimal places and a Minimum of 1, so the conversion yields a
		/// whole count of at least 1.
		/// </summary>
		public int LabRowi
		{
			get
			{
				return Convert.ToInt32(this.LabRow.Value);
			}
			set
			{
				this.LabRow.Value = value;
			}
		}

		public int LabColi
		{
			get
			{
				return Convert.ToInt32(this.LabCol.Value);
			}
			set
			{
				this.LabCol.Value = value;
			}
		}

		public string LabelName
		{
			get
			{
				return this.LabName.Text;
			}
			set
			{
				this.LabName.Text = value;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LabSet()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.LabName = new System.Windows.Forms.TextBox();
			this.LabY = new System.Windows.Forms.NumericUpDown();
			this.LabH = new System.Windows.Forms.NumericUpDown();
			this.LabX = new System.Windows.Forms.NumericUpDown();
			this.LabW = new System.Windows.Forms.NumericUpDown();
			this.LabCol = new System.Windows.Forms.NumericUpDown();
			this.LabYW = new System.Windows.Forms.NumericUpDown();
			this.LabRow = new System.Windows.Forms.NumericUpDown();
			this.LabXW = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.LabY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LabH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LabX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LabW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LabCol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LabYW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LabRow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LabXW)).BeginInit();
			this.SuspendLayout();
			// 
			// LabName
			// 
			this.LabName.Location = new System.Drawing.Point(100, 204);
			this.LabName.Name = "LabName";
			this.LabName.Size = new System.Drawing.Size(280, 21);
			this.LabName.TabIndex = 0;
			this.LabName.Text = "";
			// 
			// LabY
			// 
			this.LabY.DecimalPlaces = 1;
			this.LabY.Location = new System.Drawing.Point(98, 240);
			this.LabY.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.LabY.Name = "LabY";
			this.LabY.Size = new System.Drawing.Size(96, 21);
			this.LabY.TabIndex = 1;
			this.LabY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.LabY.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabY.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// LabH
			// 
			this.LabH.DecimalPlaces = 1;
			this.LabH.Location = new System.Drawing.Point(286, 240);
			this.LabH.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.LabH.Name = "LabH";
			this.LabH.Size = new System.Drawing.Size(96, 21);
			this.LabH.TabIndex = 1;
			this.LabH.Value = new decimal(new int[] {
            65,
            0,
            0,
            65536});
			this.LabH.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabH.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// LabX
			// 
			this.LabX.DecimalPlaces = 1;
			this.LabX.Location = new System.Drawing.Point(98, 272);
			this.LabX.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.LabX.Name = "LabX";
			this.LabX.Size = new System.Drawing.Size(96, 21);
			this.LabX.TabIndex = 1;
			this.LabX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.LabX.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabX.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// LabW
			// 
			this.LabW.DecimalPlaces = 1;
			this.LabW.Location = new System.Drawing.Point(286, 272);
			this.LabW.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.LabW.Name = "LabW";
			this.LabW.Size = new System.Drawing.Size(96, 21);
			this.LabW.TabIndex = 1;
			this.LabW.Value = new decimal(new int[] {
            95,
            0,
            0,
            65536});
			this.LabW.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabW.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// LabCol
			// 
			this.LabCol.Location = new System.Drawing.Point(286, 304);
			this.LabCol.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.LabCol.Name = "LabCol";
			this.LabCol.Size = new System.Drawing.Size(96, 21);
			this.LabCol.TabIndex = 1;
			this.LabCol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.LabCol.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabCol.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// LabYW
			// 
			this.LabYW.DecimalPlaces = 1;
			this.LabYW.Location = new System.Drawing.Point(98, 304);
			this.LabYW.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.LabYW.Name = "LabYW";
			this.LabYW.Size = new System.Drawing.Size(96, 21);
			this.LabYW.TabIndex = 1;
			this.LabYW.Value = new decimal(new int[] {
            75,
            0,
            0,
            65536});
			this.LabYW.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabYW.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// LabRow
			// 
			this.LabRow.Location = new System.Drawing.Point(286, 334);
			this.LabRow.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.LabRow.Name = "LabRow";
			this.LabRow.Size = new System.Drawing.Size(96, 21);
			this.LabRow.TabIndex = 1;
			this.LabRow.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.LabRow.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabRow.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// LabXW
			// 
			this.LabXW.DecimalPlaces = 1;
			this.LabXW.Location = new System.Drawing.Point(98, 334);
			this.LabXW.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.LabXW.Name = "LabXW";
			this.LabXW.Size = new System.Drawing.Size(96, 21);
			this.LabXW.TabIndex = 1;
			this.LabXW.Value = new decimal(new int[] {
            108,
            0,
            0,
            65536});
			this.LabXW.Validated += new System.EventHandler(this.LabValue_Validated);
			this.LabXW.ValueChanged += new System.EventHandler(this.LabValue_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 206);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 17);
			this.label1.TabIndex = 2;
			this.label1.Text = "标签名称:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(30, 244);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "上边距:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(30, 276);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 17);
			this.label3.TabIndex = 2;
			this.label3.Text = "侧边距:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(30, 308);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 17);
			this.label4.TabIndex = 2;
			this.label4.Text = "纵向跨度:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(30, 338);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 17);
			this.label5.TabIndex = 2;
			this.label5.Text = "横向跨度:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(212, 276);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 17);
			this.label6.TabIndex = 2;
			this.label6.Text = "标签宽度:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(212, 308);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 17);
			this.label7.TabIndex = 2;
			this.label7.Text = "标签列数:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(212, 338);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 17);
			this.label8.TabIndex = 2;
			this.label8.Text = "标签行数:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(212, 244);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(60, 17);
			this.label9.TabIndex = 2;
			this.label9.Text = "标签高度:";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(8, 10);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(394, 180);
			this.panel1.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(252, 370);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(322, 370);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消";
			// 
			// LabSet
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(412, 399);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LabY);
			this.Controls.Add(this.LabName);
			this.Controls.Add(this.LabH);
			this.Controls.Add(this.LabX);
			this.Controls.Add(this.LabW);
			this.Controls.Add(this.LabCol);
			this.Controls.Add(this.LabYW);
			this.Controls.Add(this.LabRow);
			this.Controls.Add(this.LabXW);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LabSet";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "标签设定";
			((System.ComponentModel.ISupportInitialize)(this.LabY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LabH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LabX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LabW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LabCol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LabYW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LabRow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LabXW)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Redraws the preview each time the form paints, because drawing made through
		/// CreateGraphics is not kept by the panel.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			DrawView();
			base.OnPaint (e);
		}

		private void DrawView()
		{
			// Draws straight onto panel1's surface. This Graphics is disposed here, while
			// DrawPanel disposes its own bitmap, paths and pens.
			Graphics g = this.panel1.CreateGraphics();
			DrawPanel(this.panel1, g);
			g.Dispose();
		}

		private void DrawPanel(Control con, Graphics g)
		{
			Bitmap bitmap;
			Graphics graphics;
			// Composes the whole preview in an off-screen bitmap of the control's client size and
			// copies it with one DrawImage at the end, so the panel never shows a partly drawn
			// frame.
			bitmap = new Bitmap(con.ClientSize.Width, con.ClientSize.Height);
			graphics = Graphics.FromImage(bitmap);
			graphics.Clear(Color.White);
          
			// The page rectangle takes the middle 70% of each dimension, leaving a 15% margin on
			// each side. For example, a 400x200 client area gives x=60, y=30, w=280, h=140.
			decimal xd100 = (decimal)con.ClientSize.Width / 100;
			decimal yd100 = (decimal)con.ClientSize.Height / 100;
			int w = Convert.ToInt32(xd100 * 70);  
			int h = Convert.ToInt32(yd100 * 70);
			int x = Convert.ToInt32(xd100 * 15);
			int y = Convert.ToInt32(yd100 * 15);
			Rectangle rect = new Rectangle(x, y, w, h);
			graphics.FillRectangle(new SolidBrush(Color.LightGray), rect);
			graphics.DrawLine(new Pen(Color.Black), rect.X, rect.Y, rect.X + rect.Width, rect.Y);
			graphics.DrawLine(new Pen(Color.Black), rect.X, rect.Y, rect.X, rect.Y + rect.Height);

			decimal d = (decimal)h / 100;
			// The locals LabH, LabW, LabX, LabY, LabXW and LabYW hide the NumericUpDown fields of
			// the same names and hold pixels from here on. Scale K maps top margin plus vertical
			// span onto 90% of the page height. With h=140 and the defaults 1 and 7.5, LabH=126
			// and K=126/8.5≈14.82.
			int LabH = Convert.ToInt32(d * 90);

			// A zero top margin and vertical span leave nothing to scale by, so the label is drawn
			// at zero size.
			decimal K = (_LabYi + _LabYHi) == 0 ? 0 : (decimal)LabH / (_LabYi + _LabYHi);
			// Sizes and positions truncate with a cast, while the spans round with
			// Convert.ToInt32, which uses banker's rounding.
			int LabW = (int)(K * _LabWi);
			int LabH1 = (int)(K * _LabHi); 

			// First label's top-left corner is the page origin plus the scaled side and top
			// margins. In the example, LabY=(int)(30+14.82)=44.
			int LabX = (int)(rect.X + K * _LabXi);
			int LabY = (int)(rect.Y + K * _LabYi);

			int LabXW = Convert.ToInt32(K * _LabXWi);
			int LabYW = Convert.ToInt32(K * _LabYHi);

			Rectangle mirect = new Rectangle(LabX, LabY, LabW, LabH1);
			Pen p = new Pen(Color.Black, 1);
			GraphicsPath MarkPath = CreateRoundedRectPath(mirect, 5);
			graphics.FillPath(new SolidBrush(Color.White), MarkPath);
			graphics.DrawPath(p, MarkPath);

			// With more than one column, a second label is drawn one horizontal span to the right,
			// and its width is cut at the page's right edge.
			if (_LabColi > 1)
			{
				int W = (rect.X + rect.Width) - LabX - LabXW;
				if (W > LabW)
				{
					W = LabW;
				}
				int H = LabH1;
				Rectangle mirect2 = new Rectangle(LabX + LabXW, LabY, W, H);
				GraphicsPath MarkPath2 = CreateRoundedRectPath(mirect2, 5);
				graphics.FillPath(new SolidBrush(Color.White), MarkPath2);
				graphics.DrawPath(p, MarkPath2);
				MarkPath2.Dispose();
				// Paints white along the page's right edge, covering the neighbour's right border
				// where it was cut, so that label looks continued off the page.
				graphics.DrawLine(new Pen(Color.White), rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
			}
			// Same for a second row, one vertical span down. In the example, the page bottom is
			// 170 and LabYW=Convert.ToInt32(111.18)=111, so H=170-44-111=15. That is less than the
			// label height of 96, so only a 15-pixel strip is drawn.
			if (_LabRowi > 1)
			{
				int W = LabW;
				int H = (rect.Y + rect.Height) - LabY - LabYW;
				if (H > LabH1)
				{
					H = LabH1;
				}
				Rectangle mirect3 = new Rectangle(LabX, LabY + LabYW, W, H);
				GraphicsPath MarkPath3 = CreateRoundedRectPath(mirect3, 5);
				graphics.FillPath(new SolidBrush(Color.White), MarkPath3);
				graphics.DrawPath(p, MarkPath3);
				MarkPath3.Dispose();
				graphics.DrawLine(new Pen(Color.White), rect.X, rect.Y + rect.Height, rect.X + rect.Width, rect.Y + rect.Height);
			}

			string sideMarginText = "侧边距";
			string topMarginText = "上边距";
			string horizontalSpanText = "横向跨度";
			string verticalSpanText = "纵向跨度";
			string widthText = "宽度";
			string heightText = "高度";
			string rowCountText = "标签行数";
			string columnCountText = "标签列数";
			RectangleF sc;

			// Each dimension is marked with a thin extension line and either p1 (arrowhead at the
			// end) or p2 (arrowheads at both ends). Captions are measured in the form's font, and
			// those placed over other drawing get a white box behind them so no line runs through
			// the text.
			SizeF sf = graphics.MeasureString(sideMarginText, this.Font);
			Pen p1 = new Pen(Color.Black, 1);
			p1.CustomEndCap = new AdjustableArrowCap(p1.Width * 3, p1.Width * 3, true);
			Pen p2 = new Pen(Color.Black, 1);
			p2.CustomEndCap = new AdjustableArrowCap(p2.Width * 3, p2.Width * 3, true);
			p2.CustomStartCap = new AdjustableArrowCap(p2.Width * 3, p2.Width * 3, true);
			graphics.DrawLine(new Pen(Color.Black), rect.X, sf.Height, rect.X, rect.Y - 2);
			graphics.DrawLine(new Pen(Color.Black), mirect.X, sf.Height, mirect.X, mirect.Y - ((mirect.Y - rect.Y) / 2));
			// The side-margin arrow sits halfway across the scaled margin, pointing down at the
			// page's top edge, with its caption centred above it at the top of the panel.
			int sideArrowX = rect.X + Convert.ToInt32((K * _LabXi) / 2);
			graphics.DrawLine(p1, sideArrowX, sf.Height, sideArrowX, rect.Y - 5);
			sc = new RectangleF(sideArrowX - sf.Width / 2, 0, sf.Width, sf.Height);
			graphics.DrawString(sideMarginText, this.Font, Brushes.Black, sc);

			sf = graphics.MeasureString(topMarginText, this.Font);
			graphics.DrawLine(new Pen(Color.Black), rect.X - 10, rect.Y, rect.X - 2, rect.Y);
			graphics.DrawLine(new Pen(Color.Black), rect.X - 10, mirect.Y, mirect.X - ((mirect.X - rect.X) / 2), mirect.Y);
			// The top-margin arrow sits halfway down the scaled margin, pointing right toward the
			// page's left edge.
			int topArrowY = rect.Y + Convert.ToInt32((K * _LabYi) / 2);
			graphics.DrawLine(p1, rect.X - 15, topArrowY, rect.X - 8, topArrowY);
			sc = new RectangleF(rect.X - sf.Width - 2, rect.Y - sf.Height, sf.Width, sf.Height);
			graphics.DrawString(topMarginText, this.Font, Brushes.Black, sc);

			sf = graphics.MeasureString(horizontalSpanText, this.Font);
			graphics.DrawLine(new Pen(Color.Black), mirect.X + LabXW, sf.Height, mirect.X + LabXW, mirect.Y - ((mirect.Y - rect.Y) / 2));
			// Double arrow spanning from the first label's left edge to the second column's left
			// edge, half a caption height above the page top.
			graphics.DrawLine(p2, mirect.X, rect.Y - (sf.Height / 2), mirect.X + LabXW, rect.Y - (sf.Height / 2));
			sc = new RectangleF(mirect.X + (LabXW / 2) - (sf.Width) / 2, rect.Y - sf.Height, sf.Width, sf.Height);
			graphics.FillRectangle(Brushes.White, sc);
			graphics.DrawString(horizontalSpanText, this.Font, Brushes.Black, sc);

			sf = graphics.MeasureString(verticalSpanText, this.Font);
			graphics.DrawLine(new Pen(Color.Black), rect.X - 10, mirect.Y + LabYW, mirect.X - ((mirect.X - rect.X) / 2), mirect.Y + LabYW);
			graphics.DrawLine(p2, rect.X - (sf.Height / 2), mirect.Y, rect.X - (sf.Height / 2), mirect.Y + LabYW);
			sc = new RectangleF(rect.X - sf.Width, mirect.Y + (LabYW / 2) - sf.Height, sf.Width, sf.Height);
			graphics.FillRectangle(Brushes.White, sc);
			graphics.DrawString(verticalSpanText, this.Font, Brushes.Black, sc);

			sf = graphics.MeasureString(rowCountText, this.Font);
			// Row and column counts are marked by single arrows along the page's right and bottom
			// edges, placed the same way whatever the counts are.
			graphics.DrawLine(p1, rect.Right + 10, rect.Y, rect.Right + 10, rect.Bottom);
			sc = new RectangleF(rect.Right + 2,
				rect.Y + (rect.Height) / 2 - sf.Height / 2,
				sf.Width, sf.Height);
			graphics.FillRectangle(Brushes.White, sc);
			graphics.DrawString(rowCountText, this.Font, Brushes.Black, sc);

			sf = graphics.MeasureString(columnCountText, this.Font);
			graphics.DrawLine(p1, rect.X, rect.Bottom + 10, rect.Right, rect.Y + h + 10);
			sc = new RectangleF(rect.X + (rect.Width) / 2 - sf.Width / 2,
				rect.Bottom + 2,
				sf.Width, sf.Height);
			graphics.FillRectangle(Brushes.White, sc);
			graphics.DrawString(columnCountText, this.Font, Brushes.Black, sc);

			sf = graphics.MeasureString(heightText, this.Font);
			// Height and width arrows lie just inside the first label's right and top edges, so
			// their position follows the label's scaled size.
			graphics.DrawLine(p2, mirect.X + mirect.Width - sf.Height, mirect.Y, mirect.X + mirect.Width - sf.Height, mirect.Bottom);
			sc = new RectangleF(mirect.X + mirect.Width - sf.Width,
				mirect.Y + mirect.Height / 2 - sf.Height / 2,
				sf.Width, sf.Height);
			graphics.FillRectangle(Brushes.White, sc);
			graphics.DrawString(heightText, this.Font, Brushes.Black, sc);

			sf = graphics.MeasureString(widthText, this.Font);
			graphics.DrawLine(p2, mirect.X, mirect.Y + sf.Height, mirect.Right, mirect.Y + sf.Height);
			sc = new RectangleF(mirect.X + mirect.Width / 2 - sf.Width / 2,
				mirect.Y + sf.Height / 2,
				sf.Width, sf.Height);
			graphics.FillRectangle(Brushes.White, sc);
			graphics.DrawString(widthText, this.Font, Brushes.Black, sc);

			// Copies the finished bitmap to the panel before releasing the bitmap and the Graphics
			// that drew on it.
			g.DrawImage(bitmap, 0, 0);
			MarkPath.Dispose();
			p.Dispose();
			p1.Dispose();
			p2.Dispose();
			graphics.Dispose();
			bitmap.Dispose();
		}

		/// <summary>
		/// Builds the outline clockwise from the top edge. Each straight edge is followed by a
		/// quarter arc drawn in a 2*radius box in the next corner, starting at 270 degrees for the
		/// top-right corner and then 0, 90 and 180. GraphicsPath joins consecutive segments, so the
		/// pieces form one figure.
		/// </summary>
		public GraphicsPath CreateRoundedRectPath(Rectangle rect, int radius)
		{
			GraphicsPath roundRect = new GraphicsPath();
			roundRect.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
			roundRect.AddArc(rect.Right - 2 * radius, rect.Top, radius * 2, radius * 2, 270, 90);
			roundRect.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - 10);
			roundRect.AddArc(rect.Right - radius * 2, rect.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
			roundRect.AddLine(rect.Right - 2 * radius, rect.Bottom, rect.Left + radius, rect.Bottom);
			roundRect.AddArc(rect.Left, rect.Bottom - 2 * radius, 2 * radius, 2 * radius, 90, 90);
			roundRect.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);
			roundRect.AddArc(rect.Left, rect.Top, 2 * radius, 2 * radius, 180, 90);
			return roundRect;
		}
		
		/// <summary>
		/// Runs on every value change, including each spin-button click, so a bad combination is
		/// reported as soon as it is entered.
		/// </summary>
		private void LabValue_ValueChanged(object sender, System.EventArgs e)
		{		
			if (CheckValue())
				DrawView();
		}

		/// <summary>
		/// Returns false if width exceeds the horizontal span or height exceeds the vertical span,
		/// showing one message box per failed rule, so both can appear. Equal values pass. Only
		/// when both rules pass are all eight cached fields updated together, so the preview never
		/// mixes accepted and rejected values.
		/// </summary>
		private bool CheckValue()
		{
			bool valid = true;

			decimal X = this.LabX.Value;
			decimal Y = this.LabY.Value;
			decimal XW = this.LabXW.Value;
			decimal YW = this.LabYW.Value;
			decimal W = this.LabW.Value;
			decimal H = this.LabH.Value;
			int Row = Convert.ToInt32(this.LabRow.Value);
			int Col = Convert.ToInt32(this.LabCol.Value);
			if (W > XW)
			{
				valid = false;
				MessageBox.Show("宽度不能大于横向跨度");
			}
			if (H > YW)
			{
				valid = false;
				MessageBox.Show("高度不能大于纵向跨度");
			}
			if (valid)
			{
				_LabXi = X;
				_LabYi = Y;
				_LabXWi = XW;
				_LabYHi = YW;
				_LabWi = W;
				_LabHi = H;
				_LabRowi = Row;
				_LabColi = Col;
			}
			return valid;
		}
		/// <summary>
		/// Repeats the check when a control loses focus after validation, so a message already
		/// shown by ValueChanged can appear again.
		/// </summary>
		private void LabValue_Validated(object sender, System.EventArgs e)
		{
			if (CheckValue())
				DrawView();
		}
	}
}
