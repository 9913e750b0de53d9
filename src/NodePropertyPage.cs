/*
 * Edits an ordinary node's demand Q, while the read-only pressure box shows the calculated result.
 * Activate binds the node and makes Apply the default button, Renew fills both boxes, and
 * ApplyProperties parses Q and then redraws the node.
 */
using System;
using System.Windows.Forms;

namespace GraphEditor
{
    /// <summary>
    /// Страница свойств узла
    /// </summary>
    class NodePropertyPage : MyPropertyPage
    {
        private Label label1;
        private DigitTextBox QУзла;
        private Button ПрименитьУзел;
        private GroupBox расчетныеДанныеУзел;
        private Label label2;
        private TextBox давлениеУзла;
        /// <summary>
        /// Set only by Activate; Renew and ApplyProperties use it without a null check.
        /// </summary>
        private Node node;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.QУзла = new GraphEditor.DigitTextBox();
            this.ПрименитьУзел = new System.Windows.Forms.Button();
            this.расчетныеДанныеУзел = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.давлениеУзла = new System.Windows.Forms.TextBox();
            this.расчетныеДанныеУзел.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 26);
            this.label1.TabIndex = 2;
            this.label1.Text = "Q, узловой расход (м.куб/час):";
            // 
            // QУзла
            // 
            this.QУзла.Location = new System.Drawing.Point(27, 36);
            this.QУзла.Name = "QУзла";
            this.QУзла.Size = new System.Drawing.Size(117, 20);
            this.QУзла.TabIndex = 0;
            // 
            // ПрименитьУзел
            // 
            this.ПрименитьУзел.Location = new System.Drawing.Point(49, 68);
            this.ПрименитьУзел.Name = "ПрименитьУзел";
            this.ПрименитьУзел.Size = new System.Drawing.Size(74, 20);
            this.ПрименитьУзел.TabIndex = 1;
            this.ПрименитьУзел.Text = "Применить";
            this.ПрименитьУзел.UseVisualStyleBackColor = true;
            this.ПрименитьУзел.Click += new System.EventHandler(this.ПрименитьУзел_Click);
            // 
            // расчетныеДанныеУзел
            // 
            this.расчетныеДанныеУзел.Controls.Add(this.label2);
            this.расчетныеДанныеУзел.Controls.Add(this.давлениеУзла);
            this.расчетныеДанныеУзел.Location = new System.Drawing.Point(6, 102);
            this.расчетныеДанныеУзел.Name = "расчетныеДанныеУзел";
            this.расчетныеДанныеУзел.Size = new System.Drawing.Size(156, 75);
            this.расчетныеДанныеУзел.TabIndex = 3;
            this.расчетныеДанныеУзел.TabStop = false;
            this.расчетныеДанныеУзел.Text = "Результаты расчета";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "P, давление (Па):";
            // 
            // давлениеУзла
            // 
            this.давлениеУзла.Location = new System.Drawing.Point(21, 40);
            this.давлениеУзла.Name = "давлениеУзла";
            this.давлениеУзла.ReadOnly = true;
            this.давлениеУзла.Size = new System.Drawing.Size(110, 20);
            this.давлениеУзла.TabIndex = 1;
            // 
            // NodePropertyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.QУзла);
            this.Controls.Add(this.ПрименитьУзел);
            this.Controls.Add(this.расчетныеДанныеУзел);
            this.Name = "NodePropertyPage";
            this.Size = new System.Drawing.Size(171, 185);
            this.расчетныеДанныеУзел.ResumeLayout(false);
            this.расчетныеДанныеУзел.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override void Activate(object obj)
        {
            node = (Node)obj;
            // Enter в родительской форме нажимает "Применить", пока активна эта страница
            this.ParentForm.AcceptButton = ПрименитьУзел;
            // Gives the title, e.g. "Узел 2", which the tests read back as the tab text "Свойства
            // : Узел 2".
            nameOfProperties = "Узел " + node.Name;
            base.Activate(null);
        }

        public override bool ApplyProperties()
        {
            base.ApplyProperties();
            bool result = true;
            try
            {
                // An empty field means zero demand.
                if (QУзла.Text == "")
                    node.Q = 0;
                else
                    node.Q = double.Parse(QУзла.Text);
                QУзла.Text = node.Q.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение расхода узла!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                QУзла.Focus();
                QУзла.SelectAll();
                // On failure the node keeps its previous Q, and the caller gets false.
                result = false;
            }
            // Runs whether or not the parse succeeded, so the node is redrawn either way.
            node.Refresh();
            return result;
        }

        private void ПрименитьУзел_Click(object sender, EventArgs e)
        {
            ApplyProperties();
        }

        public override void Renew()
        {
            QУзла.Focus();
            // Only Q is editable; the pressure box below is refreshed from the node on every
            // Renew.
            QУзла.Text = node.Q.ToString();
            QУзла.SelectAll();
            // Отрицательное давление означает, что расчет еще не выполнен
            давлениеУзла.Text = node.начДавление < 0 ? "?" : node.Display_начДавление;
        }
    }
}
