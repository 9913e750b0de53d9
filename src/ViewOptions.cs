/*
 * Modal dialog for choosing which values are shown for pipe sections (edges) and nodes. The
 * constructor copies the caller's two flag structs into the check boxes. The OK handler rebuilds
 * both structs from the boxes and closes the form with DialogResult.OK. On Cancel the fields keep
 * the constructor values, so OptionEdge and OptionNode return the input unchanged.
 */
using System;
using System.Windows.Forms;

namespace GraphEditor
{
	/// <summary>
	/// Per-node display flags. The dialog binds Q to checkBoxNodeQ and начДавление to checkBoxP.
	/// </summary>
	[Serializable]
	internal struct WhatDisplayOfNode
	{
		public bool Q;
		public bool начДавление;

		public WhatDisplayOfNode(bool _Q, bool _начДавление)
		{
			this.Q = _Q;
			this.начДавление = _начДавление;
		}
	}
	[Serializable]
	internal struct WhatDisplayOfEdge
	{
		public bool L;
		public bool Q;
		public bool d;
		public bool dP;
		public bool SQ;
		public bool V;

		/// <summary>
		/// All six parameters are bool, so a caller that swaps the order compiles but silently
		/// mixes up flags. buttonOK_Click passes them in this same order.
		/// </summary>
		public WhatDisplayOfEdge(bool _L, bool _Q, bool _d, bool _dP, bool _SQ, bool _V)
		{
			this.L = _L;
			this.Q = _Q;
			this.d = _d;
			this.dP = _dP;
			this.SQ = _SQ;
			this.V = _V;
		}
	}

	internal class ViewOptions: Form
	{
		public WhatDisplayOfEdge OptionEdge { get { return this.optionEdge; } }
		public WhatDisplayOfNode OptionNode { get { return this.optionNode; } }
		private WhatDisplayOfEdge optionEdge;
		private WhatDisplayOfNode optionNode;

		public ViewOptions(WhatDisplayOfEdge _optionEdge, WhatDisplayOfNode _optionNode)
		{
			this.optionEdge = _optionEdge;
			this.optionNode = _optionNode;
			// The check boxes exist only after InitializeComponent runs, so the assignments below
			// must follow it.
			InitializeComponent();
			this.checkBoxV.Checked = _optionEdge.V;
			this.checkBoxSQ.Checked = _optionEdge.SQ;
			this.checkBoxd.Checked = _optionEdge.d;
			this.checkBoxdP.Checked = _optionEdge.dP;
			this.checkBoxL.Checked = _optionEdge.L;
			this.checkBoxQ.Checked = _optionEdge.Q;
			this.checkBoxNodeQ.Checked = _optionNode.Q;
			this.checkBoxP.Checked = _optionNode.начДавление;
		}
		/// <summary>
		/// Setting DialogResult on a modally shown form closes it, and the caller can then read the
		/// rebuilt structs.
		/// </summary>
		void buttonOK_Click(object sender, EventArgs e)
		{
			this.optionEdge = new WhatDisplayOfEdge(this.checkBoxL.Checked,
													this.checkBoxQ.Checked,
													this.checkBoxd.Checked,
													this.checkBoxdP.Checked,
													this.checkBoxSQ.Checked,
													this.checkBoxV.Checked);

			this.optionNode = new WhatDisplayOfNode(this.checkBoxNodeQ.Checked, 
													this.checkBoxP.Checked);

			this.DialogResult = DialogResult.OK;
		}

		#region Код, автоматически созданный конструктором форм Windows
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxУчасток = new System.Windows.Forms.GroupBox();
			this.checkBoxV = new System.Windows.Forms.CheckBox();
			this.checkBoxSQ = new System.Windows.Forms.CheckBox();
			this.checkBoxdP = new System.Windows.Forms.CheckBox();
			this.checkBoxd = new System.Windows.Forms.CheckBox();
			this.checkBoxQ = new System.Windows.Forms.CheckBox();
			this.checkBoxL = new System.Windows.Forms.CheckBox();
			this.groupBoxУзел = new System.Windows.Forms.GroupBox();
			this.checkBoxP = new System.Windows.Forms.CheckBox();
			this.checkBoxNodeQ = new System.Windows.Forms.CheckBox();
			this.groupBoxУчасток.SuspendLayout();
			this.groupBoxУзел.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(279, 198);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(82, 22);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Отмена";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonOK.Location = new System.Drawing.Point(193, 198);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBoxУчасток
			// 
			this.groupBoxУчасток.Controls.Add(this.checkBoxV);
			this.groupBoxУчасток.Controls.Add(this.checkBoxSQ);
			this.groupBoxУчасток.Controls.Add(this.checkBoxdP);
			this.groupBoxУчасток.Controls.Add(this.checkBoxd);
			this.groupBoxУчасток.Controls.Add(this.checkBoxQ);
			this.groupBoxУчасток.Controls.Add(this.checkBoxL);
			this.groupBoxУчасток.Location = new System.Drawing.Point(24, 12);
			this.groupBoxУчасток.Name = "groupBoxУчасток";
			this.groupBoxУчасток.Size = new System.Drawing.Size(169, 167);
			this.groupBoxУчасток.TabIndex = 6;
			this.groupBoxУчасток.TabStop = false;
			this.groupBoxУчасток.Text = "Отображать для участка:";
			// 
			// checkBoxV
			// 
			this.checkBoxV.AutoSize = true;
			this.checkBoxV.Location = new System.Drawing.Point(20, 143);
			this.checkBoxV.Name = "checkBoxV";
			this.checkBoxV.Size = new System.Drawing.Size(73, 17);
			this.checkBoxV.TabIndex = 0;
			this.checkBoxV.Text = "скорость";
			this.checkBoxV.UseVisualStyleBackColor = true;
			// 
			// checkBoxSQ
			// 
			this.checkBoxSQ.AutoSize = true;
			this.checkBoxSQ.Location = new System.Drawing.Point(20, 122);
			this.checkBoxSQ.Name = "checkBoxSQ";
			this.checkBoxSQ.Size = new System.Drawing.Size(61, 17);
			this.checkBoxSQ.TabIndex = 0;
			this.checkBoxSQ.Text = "расход";
			this.checkBoxSQ.UseVisualStyleBackColor = true;
			// 
			// checkBoxdP
			// 
			this.checkBoxdP.AutoSize = true;
			this.checkBoxdP.Location = new System.Drawing.Point(20, 99);
			this.checkBoxdP.Name = "checkBoxdP";
			this.checkBoxdP.Size = new System.Drawing.Size(119, 17);
			this.checkBoxdP.TabIndex = 0;
			this.checkBoxdP.Text = "падение давления";
			this.checkBoxdP.UseVisualStyleBackColor = true;
			// 
			// checkBoxd
			// 
			this.checkBoxd.AutoSize = true;
			this.checkBoxd.Location = new System.Drawing.Point(20, 76);
			this.checkBoxd.Name = "checkBoxd";
			this.checkBoxd.Size = new System.Drawing.Size(102, 17);
			this.checkBoxd.TabIndex = 0;
			this.checkBoxd.Text = "диаметр трубы";
			this.checkBoxd.UseVisualStyleBackColor = true;
			// 
			// checkBoxQ
			// 
			this.checkBoxQ.AutoSize = true;
			this.checkBoxQ.Location = new System.Drawing.Point(20, 53);
			this.checkBoxQ.Name = "checkBoxQ";
			this.checkBoxQ.Size = new System.Drawing.Size(104, 17);
			this.checkBoxQ.TabIndex = 0;
			this.checkBoxQ.Text = "путевой расход";
			this.checkBoxQ.UseVisualStyleBackColor = true;
			// 
			// checkBoxL
			// 
			this.checkBoxL.AutoSize = true;
			this.checkBoxL.Location = new System.Drawing.Point(20, 30);
			this.checkBoxL.Name = "checkBoxL";
			this.checkBoxL.Size = new System.Drawing.Size(56, 17);
			this.checkBoxL.TabIndex = 0;
			this.checkBoxL.Text = "длина";
			this.checkBoxL.UseVisualStyleBackColor = true;
			// 
			// groupBoxУзел
			// 
			this.groupBoxУзел.Controls.Add(this.checkBoxP);
			this.groupBoxУзел.Controls.Add(this.checkBoxNodeQ);
			this.groupBoxУзел.Location = new System.Drawing.Point(214, 12);
			this.groupBoxУзел.Name = "groupBoxУзел";
			this.groupBoxУзел.Size = new System.Drawing.Size(147, 167);
			this.groupBoxУзел.TabIndex = 7;
			this.groupBoxУзел.TabStop = false;
			this.groupBoxУзел.Text = "Отображать для узла:";
			// 
			// checkBoxP
			// 
			this.checkBoxP.AutoSize = true;
			this.checkBoxP.Location = new System.Drawing.Point(15, 76);
			this.checkBoxP.Name = "checkBoxP";
			this.checkBoxP.Size = new System.Drawing.Size(74, 17);
			this.checkBoxP.TabIndex = 0;
			this.checkBoxP.Text = "давление";
			this.checkBoxP.UseVisualStyleBackColor = true;
			// 
			// checkBoxNodeQ
			// 
			this.checkBoxNodeQ.Location = new System.Drawing.Point(15, 30);
			this.checkBoxNodeQ.Name = "checkBoxNodeQ";
			this.checkBoxNodeQ.Size = new System.Drawing.Size(126, 40);
			this.checkBoxNodeQ.TabIndex = 0;
			this.checkBoxNodeQ.Text = "дополнительный узловой расход";
			this.checkBoxNodeQ.UseVisualStyleBackColor = true;
			// 
			// ViewOptions
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(374, 239);
			this.Controls.Add(this.groupBoxУзел);
			this.Controls.Add(this.groupBoxУчасток);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ViewOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Настройка вида...";
			this.groupBoxУчасток.ResumeLayout(false);
			this.groupBoxУчасток.PerformLayout();
			this.groupBoxУзел.ResumeLayout(false);
			this.groupBoxУзел.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
		
		/// <summary>
		/// Dispose releases this container only when it is non-null. InitializeComponent here never
		/// assigns it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBoxУчасток;
		private System.Windows.Forms.CheckBox checkBoxdP;
		private System.Windows.Forms.CheckBox checkBoxd;
		private System.Windows.Forms.CheckBox checkBoxQ;
		private System.Windows.Forms.CheckBox checkBoxL;
		private System.Windows.Forms.GroupBox groupBoxУзел;
		private System.Windows.Forms.CheckBox checkBoxNodeQ;
		private System.Windows.Forms.CheckBox checkBoxP;
		private System.Windows.Forms.CheckBox checkBoxSQ;
		private System.Windows.Forms.CheckBox checkBoxV;
	}
}
