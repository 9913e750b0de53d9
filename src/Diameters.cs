/*
 * Edits the steel and polyethylene pipe size ranges in a modal dialog. The constructor keeps
 * references to both caller lists and shows each list in its own one-column DataTable of whole
 * millimetres. Only the OK handler writes the tables back into those same lists, sorted, so Cancel
 * leaves them as they were.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GraphEditor
{
	/// <summary>
	/// Сортамент труб: диаметры хранятся в см, в таблицах показываются в мм
	/// </summary>
	internal class Diameters : Form
	{
		private List<double> диаметрыСталь;
		private List<double> диаметрыПолиэт;
		private DataTable таблицаСталь;
		private DataTable таблицаПолиэт;

		public Diameters(List<double> _диаметрыСталь, List<double> _диаметрыПолиэт)
		{
			this.диаметрыСталь = _диаметрыСталь;
			this.диаметрыПолиэт = _диаметрыПолиэт;
			InitializeComponent();
			// Таблицы заполняются копиями списков: списки меняются только по OK
			this.таблицаСталь = СоздатьТаблицу(_диаметрыСталь);
			this.таблицаПолиэт = СоздатьТаблицу(_диаметрыПолиэт);
			this.dataGridViewСталь.DataSource = this.таблицаСталь;
			this.dataGridViewПолиэт.DataSource = this.таблицаПолиэт;
			// DataGridViewHead берет таблицу из DataSource, поэтому задается после него
			this.headСталь.Grid = this.dataGridViewСталь;
			this.headПолиэт.Grid = this.dataGridViewПолиэт;
		}

		/// <summary>
		/// Converts centimetres to whole millimetres, e.g. 3.2 cm becomes 32 and 2.5 cm becomes 25;
		/// the ushort column holds 0 to 65535 mm.
		/// </summary>
		private static DataTable СоздатьТаблицу(List<double> диаметры)
		{
			DataTable table = new DataTable();
			table.Columns.Add("d, мм", typeof(ushort));
			foreach (double d in диаметры)
				table.Rows.Add((ushort)Math.Round(d * 10));
			return table;
		}

		/// <summary>
		/// Refills the caller's list in place, so every holder of that reference sees the new
		/// range. Each value is converted back, e.g. 32 mm becomes 3.2 cm, then the list is sorted
		/// ascending and reversed when asked; duplicates are kept.
		/// </summary>
		private static void Записать(DataTable table, List<double> диаметры, bool поУбыванию)
		{
			диаметры.Clear();
			foreach (DataRow row in table.Rows)
				диаметры.Add((ushort)row[0] / 10.0);
			диаметры.Sort();
			if (поУбыванию) диаметры.Reverse();
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			// Расчет перебирает сталь от меньшего диаметра к большему, полиэтилен - от большего к меньшему
			Записать(this.таблицаСталь, this.диаметрыСталь, false);
			Записать(this.таблицаПолиэт, this.диаметрыПолиэт, true);
			// This value closes the modal dialog with OK, while Cancel closes it through
			// CancelButton and never reaches the lists.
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
			this.groupBoxСталь = new System.Windows.Forms.GroupBox();
			this.headСталь = new GraphEditor.DataGridViewHead();
			this.dataGridViewСталь = new System.Windows.Forms.DataGridView();
			this.groupBoxПолиэт = new System.Windows.Forms.GroupBox();
			this.headПолиэт = new GraphEditor.DataGridViewHead();
			this.dataGridViewПолиэт = new System.Windows.Forms.DataGridView();
			this.groupBoxСталь.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewСталь)).BeginInit();
			this.groupBoxПолиэт.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewПолиэт)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(259, 290);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(82, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Отмена";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(173, 290);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBoxСталь
			// 
			this.groupBoxСталь.Controls.Add(this.headСталь);
			this.groupBoxСталь.Controls.Add(this.dataGridViewСталь);
			this.groupBoxСталь.Location = new System.Drawing.Point(12, 12);
			this.groupBoxСталь.Name = "groupBoxСталь";
			this.groupBoxСталь.Size = new System.Drawing.Size(167, 265);
			this.groupBoxСталь.TabIndex = 0;
			this.groupBoxСталь.TabStop = false;
			this.groupBoxСталь.Text = "Сталь";
			// 
			// headСталь
			// 
			this.headСталь.Location = new System.Drawing.Point(6, 19);
			this.headСталь.Name = "headСталь";
			this.headСталь.TabIndex = 0;
			// 
			// dataGridViewСталь
			// 
			this.dataGridViewСталь.AllowUserToAddRows = false;
			this.dataGridViewСталь.AllowUserToDeleteRows = false;
			this.dataGridViewСталь.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewСталь.Location = new System.Drawing.Point(6, 46);
			this.dataGridViewСталь.MultiSelect = false;
			this.dataGridViewСталь.Name = "dataGridViewСталь";
			this.dataGridViewСталь.ReadOnly = true;
			this.dataGridViewСталь.RowHeadersVisible = false;
			this.dataGridViewСталь.Size = new System.Drawing.Size(155, 210);
			this.dataGridViewСталь.TabIndex = 1;
			// 
			// groupBoxПолиэт
			// 
			this.groupBoxПолиэт.Controls.Add(this.headПолиэт);
			this.groupBoxПолиэт.Controls.Add(this.dataGridViewПолиэт);
			this.groupBoxПолиэт.Location = new System.Drawing.Point(185, 12);
			this.groupBoxПолиэт.Name = "groupBoxПолиэт";
			this.groupBoxПолиэт.Size = new System.Drawing.Size(167, 265);
			this.groupBoxПолиэт.TabIndex = 1;
			this.groupBoxПолиэт.TabStop = false;
			this.groupBoxПолиэт.Text = "Полиэтилен";
			// 
			// headПолиэт
			// 
			this.headПолиэт.Location = new System.Drawing.Point(6, 19);
			this.headПолиэт.Name = "headПолиэт";
			this.headПолиэт.TabIndex = 0;
			// 
			// dataGridViewПолиэт
			// 
			this.dataGridViewПолиэт.AllowUserToAddRows = false;
			this.dataGridViewПолиэт.AllowUserToDeleteRows = false;
			this.dataGridViewПолиэт.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewПолиэт.Location = new System.Drawing.Point(6, 46);
			this.dataGridViewПолиэт.MultiSelect = false;
			this.dataGridViewПолиэт.Name = "dataGridViewПолиэт";
			this.dataGridViewПолиэт.ReadOnly = true;
			this.dataGridViewПолиэт.RowHeadersVisible = false;
			this.dataGridViewПолиэт.Size = new System.Drawing.Size(155, 210);
			this.dataGridViewПолиэт.TabIndex = 1;
			// 
			// Diameters
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(364, 325);
			this.Controls.Add(this.groupBoxСталь);
			this.Controls.Add(this.groupBoxПолиэт);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Diameters";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Сортамент труб";
			this.groupBoxСталь.ResumeLayout(false);
			this.groupBoxСталь.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewСталь)).EndInit();
			this.groupBoxПолиэт.ResumeLayout(false);
			this.groupBoxПолиэт.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewПолиэт)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBoxСталь;
		private GraphEditor.DataGridViewHead headСталь;
		private System.Windows.Forms.DataGridView dataGridViewСталь;
		private System.Windows.Forms.GroupBox groupBoxПолиэт;
		private GraphEditor.DataGridViewHead headПолиэт;
		private System.Windows.Forms.DataGridView dataGridViewПолиэт;
	}
}
