/*
 * Shows and edits one pipe section (an Edge) in a property page: Activate stores the section and
 * fills the controls from it, the type combo box writes the type straight back, and
 * ApplyProperties parses the text boxes into the section before refreshing it. Renew moves focus
 * to the first input and shows the computed flow and diameter. Every member except Dispose and
 * InitializeComponent reads edge, so Activate must run before the others.
 */
using System;
using System.Windows.Forms;

namespace GraphEditor
{
    /// <summary>
    /// Страница свойств ветви 
    /// </summary>
    class EdgePropertyPage : MyPropertyPage
    {
        GroupBox расчетныеДанныеУчасток;
        TextBox SQдуга;
        TextBox диаметрДуга;
        Label label10;
        Label label9;
        GroupBox исходныеДанныеУчасток;
        RadioButton radioButtonПолиэт;
        Label label2;
        RadioButton radioButtonСталь;
        DigitTextBox ДлинаДуги;
        Button ПрименитьДуга;
        Label label3;
        DigitTextBox qДуги;
        FlowLayoutPanel flowLayoutPanel1;
        ComboBox comboBoxType;
        GroupBox material;
        GroupBox sourceType;
        RadioButton radioButtonНадземный;
        RadioButton radioButtonПодземный;
        Label label1;
        DigitTextBox textBoxD;
        FlowLayoutPanel flowLayoutPanel2;

        /// <summary>
        /// The section being edited. It is set only in Activate, and the combo handler,
        /// ApplyProperties and Renew all dereference it.
        /// </summary>
        Edge edge;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// </summary>
        protected override void InitializeComponent()
        {
            this.расчетныеДанныеУчасток = new System.Windows.Forms.GroupBox();
            this.SQдуга = new System.Windows.Forms.TextBox();
            this.диаметрДуга = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.исходныеДанныеУчасток = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxD = new GraphEditor.DigitTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ДлинаДуги = new GraphEditor.DigitTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.qДуги = new GraphEditor.DigitTextBox();
            this.material = new System.Windows.Forms.GroupBox();
            this.radioButtonПолиэт = new System.Windows.Forms.RadioButton();
            this.radioButtonСталь = new System.Windows.Forms.RadioButton();
            this.sourceType = new System.Windows.Forms.GroupBox();
            this.radioButtonНадземный = new System.Windows.Forms.RadioButton();
            this.radioButtonПодземный = new System.Windows.Forms.RadioButton();
            this.ПрименитьДуга = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.расчетныеДанныеУчасток.SuspendLayout();
            this.исходныеДанныеУчасток.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.material.SuspendLayout();
            this.sourceType.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // расчетныеДанныеУчасток
            // 
            this.расчетныеДанныеУчасток.Controls.Add(this.SQдуга);
            this.расчетныеДанныеУчасток.Controls.Add(this.диаметрДуга);
            this.расчетныеДанныеУчасток.Controls.Add(this.label10);
            this.расчетныеДанныеУчасток.Controls.Add(this.label9);
            this.расчетныеДанныеУчасток.Location = new System.Drawing.Point(3, 371);
            this.расчетныеДанныеУчасток.Name = "расчетныеДанныеУчасток";
            this.расчетныеДанныеУчасток.Size = new System.Drawing.Size(156, 133);
            this.расчетныеДанныеУчасток.TabIndex = 3;
            this.расчетныеДанныеУчасток.TabStop = false;
            this.расчетныеДанныеУчасток.Text = "Результаты расчета";
            // 
            // SQдуга
            // 
            this.SQдуга.Location = new System.Drawing.Point(20, 101);
            this.SQдуга.Name = "SQдуга";
            this.SQдуга.ReadOnly = true;
            this.SQдуга.Size = new System.Drawing.Size(110, 20);
            this.SQдуга.TabIndex = 2;
            // 
            // диаметрДуга
            // 
            this.диаметрДуга.Location = new System.Drawing.Point(21, 43);
            this.диаметрДуга.Name = "диаметрДуга";
            this.диаметрДуга.ReadOnly = true;
            this.диаметрДуга.Size = new System.Drawing.Size(110, 20);
            this.диаметрДуга.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(119, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Q, Расход (м.куб/час):";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(151, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "d, внутренний диаметр (мм):";
            // 
            // исходныеДанныеУчасток
            // 
            this.исходныеДанныеУчасток.AutoSize = true;
            this.исходныеДанныеУчасток.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.исходныеДанныеУчасток.Controls.Add(this.flowLayoutPanel2);
            this.исходныеДанныеУчасток.Location = new System.Drawing.Point(3, 3);
            this.исходныеДанныеУчасток.Name = "исходныеДанныеУчасток";
            this.исходныеДанныеУчасток.Size = new System.Drawing.Size(157, 362);
            this.исходныеДанныеУчасток.TabIndex = 2;
            this.исходныеДанныеУчасток.TabStop = false;
            this.исходныеДанныеУчасток.Text = "Исходные данные";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.textBoxD);
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Controls.Add(this.ДлинаДуги);
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.qДуги);
            this.flowLayoutPanel2.Controls.Add(this.material);
            this.flowLayoutPanel2.Controls.Add(this.sourceType);
            this.flowLayoutPanel2.Controls.Add(this.ПрименитьДуга);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel2.MaximumSize = new System.Drawing.Size(156, 0);
            this.flowLayoutPanel2.MinimumSize = new System.Drawing.Size(151, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(151, 343);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "d, внутренний диаметр (мм):";
            // 
            // textBoxD
            // 
            this.textBoxD.Location = new System.Drawing.Point(10, 32);
            this.textBoxD.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.textBoxD.Name = "textBoxD";
            this.textBoxD.Size = new System.Drawing.Size(129, 20);
            this.textBoxD.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 61);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "L, длина (м):";
            // 
            // ДлинаДуги
            // 
            this.ДлинаДуги.Location = new System.Drawing.Point(10, 77);
            this.ДлинаДуги.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.ДлинаДуги.Name = "ДлинаДуги";
            this.ДлинаДуги.Size = new System.Drawing.Size(129, 20);
            this.ДлинаДуги.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 106);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label3.MaximumSize = new System.Drawing.Size(145, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 26);
            this.label3.TabIndex = 2;
            this.label3.Text = "q, путевой расход (м.куб/час):";
            // 
            // qДуги
            // 
            this.qДуги.Location = new System.Drawing.Point(10, 135);
            this.qДуги.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.qДуги.Name = "qДуги";
            this.qДуги.Size = new System.Drawing.Size(129, 20);
            this.qДуги.TabIndex = 1;
            // 
            // material
            // 
            this.material.Controls.Add(this.radioButtonПолиэт);
            this.material.Controls.Add(this.radioButtonСталь);
            this.material.Location = new System.Drawing.Point(10, 161);
            this.material.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.material.Name = "material";
            this.material.Size = new System.Drawing.Size(129, 70);
            this.material.TabIndex = 7;
            this.material.TabStop = false;
            this.material.Text = "материал";
            // 
            // radioButtonПолиэт
            // 
            this.radioButtonПолиэт.AutoSize = true;
            this.radioButtonПолиэт.Location = new System.Drawing.Point(16, 42);
            this.radioButtonПолиэт.Name = "radioButtonПолиэт";
            this.radioButtonПолиэт.Size = new System.Drawing.Size(84, 17);
            this.radioButtonПолиэт.TabIndex = 3;
            this.radioButtonПолиэт.TabStop = true;
            this.radioButtonПолиэт.Text = "полиэтилен";
            this.radioButtonПолиэт.UseVisualStyleBackColor = true;
            // 
            // radioButtonСталь
            // 
            this.radioButtonСталь.AutoSize = true;
            this.radioButtonСталь.Location = new System.Drawing.Point(16, 19);
            this.radioButtonСталь.Name = "radioButtonСталь";
            this.radioButtonСталь.Size = new System.Drawing.Size(54, 17);
            this.radioButtonСталь.TabIndex = 0;
            this.radioButtonСталь.TabStop = true;
            this.radioButtonСталь.Text = "сталь";
            this.radioButtonСталь.UseVisualStyleBackColor = true;
            // 
            // sourceType
            // 
            this.sourceType.Controls.Add(this.radioButtonНадземный);
            this.sourceType.Controls.Add(this.radioButtonПодземный);
            this.sourceType.Location = new System.Drawing.Point(10, 237);
            this.sourceType.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.sourceType.Name = "sourceType";
            this.sourceType.Size = new System.Drawing.Size(129, 77);
            this.sourceType.TabIndex = 8;
            this.sourceType.TabStop = false;
            this.sourceType.Text = "тип";
            // 
            // radioButtonНадземный
            // 
            this.radioButtonНадземный.AutoSize = true;
            this.radioButtonНадземный.Location = new System.Drawing.Point(16, 44);
            this.radioButtonНадземный.Name = "radioButtonНадземный";
            this.radioButtonНадземный.Size = new System.Drawing.Size(83, 17);
            this.radioButtonНадземный.TabIndex = 1;
            this.radioButtonНадземный.TabStop = true;
            this.radioButtonНадземный.Text = "надземный";
            this.radioButtonНадземный.UseVisualStyleBackColor = true;
            // 
            // radioButtonПодземный
            // 
            this.radioButtonПодземный.AutoSize = true;
            this.radioButtonПодземный.Location = new System.Drawing.Point(16, 20);
            this.radioButtonПодземный.Name = "radioButtonПодземный";
            this.radioButtonПодземный.Size = new System.Drawing.Size(83, 17);
            this.radioButtonПодземный.TabIndex = 0;
            this.radioButtonПодземный.TabStop = true;
            this.radioButtonПодземный.Text = "подземный";
            this.radioButtonПодземный.UseVisualStyleBackColor = true;
            // 
            // ПрименитьДуга
            // 
            this.ПрименитьДуга.Location = new System.Drawing.Point(35, 320);
            this.ПрименитьДуга.Margin = new System.Windows.Forms.Padding(35, 3, 3, 3);
            this.ПрименитьДуга.Name = "ПрименитьДуга";
            this.ПрименитьДуга.Size = new System.Drawing.Size(74, 22);
            this.ПрименитьДуга.TabIndex = 2;
            this.ПрименитьДуга.Text = "Применить";
            this.ПрименитьДуга.UseVisualStyleBackColor = true;
            this.ПрименитьДуга.Click += new System.EventHandler(this.ПрименитьДуга_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.исходныеДанныеУчасток);
            this.flowLayoutPanel1.Controls.Add(this.расчетныеДанныеУчасток);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(8, 44);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(163, 507);
            this.flowLayoutPanel1.TabIndex = 4;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "проектируемый",
            "подлежащий замене",
            "существующий"});
            this.comboBoxType.Location = new System.Drawing.Point(9, 12);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(158, 24);
            this.comboBoxType.TabIndex = 6;
            // 
            // EdgePropertyPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "EdgePropertyPage";
            this.Size = new System.Drawing.Size(174, 554);
            this.расчетныеДанныеУчасток.ResumeLayout(false);
            this.расчетныеДанныеУчасток.PerformLayout();
            this.исходныеДанныеУчасток.ResumeLayout(false);
            this.исходныеДанныеУчасток.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.material.ResumeLayout(false);
            this.material.PerformLayout();
            this.sourceType.ResumeLayout(false);
            this.sourceType.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        System.ComponentModel.IContainer components = null;

        public EdgePropertyPage()
        {
            // Because the handler is attached, the SelectedIndex assignment in
            // ПоказатьСвойстваДуги already runs it when a section opens.
            comboBoxType.SelectedIndexChanged += new EventHandler(comboBoxType_SelectedIndexChanged);
        }

        void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cases 0, 1 and 2 follow the combo item order and map to проектируемый,
            // подлежащий_замене and существующий. The cast (int)edge.Type in ПоказатьСвойстваДуги
            // relies on that same order.
            switch(comboBoxType.SelectedIndex)
            {
                case 0:
                    label1.Visible = false;
                    textBoxD.Visible = false;
                    edge.Type = TypesOfEdge.проектируемый;
                    edge.dTemp = 0;
                    break;
                case 1:
                    label1.Visible = true;
                    textBoxD.Visible = true;
                    textBoxD.Text = edge.dTemp == 0 ? "?" : edge.Display_dTemp;
                    edge.Type = TypesOfEdge.подлежащий_замене;
                    break;
                case 2:
                    label1.Visible = true;
                    textBoxD.Visible = true;
                    textBoxD.Text = edge.dTemp == 0 ? "?" : edge.Display_dTemp;
                    edge.Type = TypesOfEdge.существующий;
                    break;
            }
            // Refresh runs on every index change, including the one caused by opening a section.
            edge.Refresh();
        }

        public override void Activate(Object obj)
        {
            edge = (Edge)obj;
            ParentForm.AcceptButton = ПрименитьДуга;
            // For nodes named A and B the title becomes "Участок A;B".
            nameOfProperties = "Участок " + edge.startNode.Name+";" + edge.endNode.Name;

            ПоказатьСвойстваДуги();
            // The base is called only after every control has been filled from the section.
            base.Activate(null);
        }

        void ПоказатьСвойстваДуги()
        {
            // Selecting a new index raises SelectedIndexChanged, which writes Type back, toggles the
            // diameter box and for index 0 sets dTemp to 0; so opening a designed section clears
            // any stored existing diameter. The same index raises nothing, so the box is filled here.
            comboBoxType.SelectedIndex = (int)edge.Type;
            textBoxD.Text = edge.dTemp == 0 ? "?" : edge.Display_dTemp;
            // A length of zero is shown as "?", which ApplyProperties reads back as zero.
            ДлинаДуги.Text = edge.L == 0? "?":edge.L.ToString(); ;
            qДуги.Text = edge.Q.ToString();
            if (edge.сталь) radioButtonСталь.Checked = true; else radioButtonПолиэт.Checked = true;
            if (edge.подземный) radioButtonПодземный.Checked = true; else radioButtonНадземный.Checked = true;
        }

        /// <summary>
        /// Применение изменений, внесённых в свойства дуги
        /// </summary>
        public override bool ApplyProperties()
        {
            base.ApplyProperties();
            bool ok = true;
            // The diameter is parsed only while its box is visible, which is for types 1 and 2.
            // For a designed section, dTemp keeps the zero written by the combo handler.
            if (textBoxD.Visible)
            {
                try
                {
                    // Empty text or "?" stores zero. Any other value is divided by 10, so typing
                    // 100 stores a dTemp of 10.
                    if (textBoxD.Text == "" || textBoxD.Text == "?")
                        edge.dTemp = 0;
                    else
                        edge.dTemp = double.Parse(textBoxD.Text) / 10;
                    textBoxD.Text = edge.dTemp == 0 ? "?" : edge.Display_dTemp;
                }
                catch(Exception)
                {
                    MessageBox.Show("Недопустимое значение диаметра трубы!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxD.Focus();
                    textBoxD.SelectAll();
                    // A failed field only clears ok. The length and flow are still parsed, so each
                    // bad field shows its own message box.
                    ok = false;
                }
            }
            try
            {
                
                if (ДлинаДуги.Text == "" || ДлинаДуги.Text == "?")
                    edge.L = 0;
                else
                edge.L = double.Parse(ДлинаДуги.Text);
                ДлинаДуги.Text = edge.L == 0 ? "?" : edge.L.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение длины трубы!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ДлинаДуги.Focus();
                    ДлинаДуги.SelectAll();
                    ok = false;
            }
            try
            {
                // Unlike the length and diameter boxes, "?" is not accepted here. Only empty text
                // maps to zero, and "?" makes double.Parse throw.
                if (qДуги.Text == "")
                    edge.Q = 0;
                else
                    edge.Q = double.Parse(qДуги.Text);
                qДуги.Text = edge.Q.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение расхода участка!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    qДуги.Focus();
                    qДуги.SelectAll();
                    ok = false;
            }
            // Material and laying are written even if a parse above failed.
            edge.сталь = radioButtonСталь.Checked;
            edge.подземный = radioButtonПодземный.Checked;
            edge.Refresh();
            // Returns false if any of the parsed fields was rejected.
            return ok;
        }

        /// <summary>
        /// Обработчик event Click кнопки Применить
        /// </summary>
        void ПрименитьДуга_Click(object sender, EventArgs e)
        {
            // The ok result is ignored here, because the message boxes have already reported any
            // rejected field.
            ApplyProperties();
        }

        public override void Renew()
        {
            // Focus goes to the diameter when its box is shown, otherwise to the length.
            if (textBoxD.Visible)
            {
                textBoxD.Focus();
                textBoxD.SelectAll();
            }
            else
            {
                ДлинаДуги.Focus();
                ДлинаДуги.SelectAll();
            }
            // An SQ of -1 means there is no result yet, so both result boxes show "?".
            if (edge.SQ == -1)
            {
                SQдуга.Text = "?";
                диаметрДуга.Text = "?";
            }
            else
            {
                SQдуга.Text = edge.SQ.ToString();
                диаметрДуга.Text = edge.Display_d;
            }
        }

      

    }
}
