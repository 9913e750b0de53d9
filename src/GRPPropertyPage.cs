/*
 * Edits a GRP's starting pressure and flow limit. Activate binds the page to a GRP and makes Apply
 * the parent form's default button. Renew copies the object's values into the fields, and
 * ApplyProperties parses them back. Each field is parsed in its own try block, so a bad pressure
 * still lets a valid flow limit be stored; the result is false if either field fails.
 */
using System;
using System.Windows.Forms;

namespace GraphEditor
{
    /// <summary>
    /// Страница свойств ГРП
    /// </summary>
    class GRPPropertyPage : MyPropertyPage
    {
        private Label label1;
        private DigitTextBox начДавлениеГРП;
        private Label label2;
        private DigitTextBox QГРП;
        private Button ПрименитьГРП;
        /// <summary>
        /// Set only by Activate and used without a null check, so Activate must run before Renew or
        /// ApplyProperties.
        /// </summary>
        private GRP grp;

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
            this.начДавлениеГРП = new GraphEditor.DigitTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.QГРП = new GraphEditor.DigitTextBox();
            this.ПрименитьГРП = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Начальное давление (Па):";
            // 
            // начДавлениеГРП
            // 
            this.начДавлениеГРП.Location = new System.Drawing.Point(27, 25);
            this.начДавлениеГРП.Name = "начДавлениеГРП";
            this.начДавлениеГРП.Size = new System.Drawing.Size(117, 20);
            this.начДавлениеГРП.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Макс. расход (м.куб/час):";
            // 
            // QГРП
            // 
            this.QГРП.Location = new System.Drawing.Point(27, 74);
            this.QГРП.Name = "QГРП";
            this.QГРП.Size = new System.Drawing.Size(117, 20);
            this.QГРП.TabIndex = 1;
            // 
            // ПрименитьГРП
            // 
            this.ПрименитьГРП.Location = new System.Drawing.Point(49, 110);
            this.ПрименитьГРП.Name = "ПрименитьГРП";
            this.ПрименитьГРП.Size = new System.Drawing.Size(74, 20);
            this.ПрименитьГРП.TabIndex = 2;
            this.ПрименитьГРП.Text = "Применить";
            this.ПрименитьГРП.UseVisualStyleBackColor = true;
            this.ПрименитьГРП.Click += new System.EventHandler(this.ПрименитьГРП_Click);
            // 
            // GRPPropertyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.начДавлениеГРП);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.QГРП);
            this.Controls.Add(this.ПрименитьГРП);
            this.Name = "GRPPropertyPage";
            this.Size = new System.Drawing.Size(171, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override void Activate(object obj)
        {
            grp = (GRP)obj;
            // Enter в родительской форме нажимает "Применить", пока активна эта страница
            this.ParentForm.AcceptButton = ПрименитьГРП;
            // The title string is set before base.Activate runs, which receives null rather than
            // the object.
            nameOfProperties = "ГРП";
            base.Activate(null);
        }

        private void ПоказатьСвойстваГРП()
        {
            // Отрицательное давление означает, что оно не задано
            начДавлениеГРП.Text = grp.начДавление < 0 ? "?" : grp.начДавление.ToString();
            QГРП.Text = grp.Q.ToString();
        }

        public override bool ApplyProperties()
        {
            base.ApplyProperties();
            bool result = true;
            // On a parse failure the field keeps its text, gets focus and is fully selected, and
            // grp.начДавление keeps its previous value.
            try
            {
                // An empty field and "?" both mean "not set" and are stored as -1.
                if (начДавлениеГРП.Text == "" || начДавлениеГРП.Text == "?")
                    grp.начДавление = -1;
                else
                    grp.начДавление = double.Parse(начДавлениеГРП.Text);
                // The field is rewritten from the stored value, so an empty entry comes back as
                // "?".
                начДавлениеГРП.Text = grp.начДавление < 0 ? "?" : grp.начДавление.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение начального давления ГРП!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                начДавлениеГРП.Focus();
                начДавлениеГРП.SelectAll();
                result = false;
            }
            try
            {
                // 0 - расход через ГРП не ограничен
                if (QГРП.Text == "")
                    grp.Q = 0;
                else
                    grp.Q = double.Parse(QГРП.Text);
                // An empty field is stored and shown as 0, the unlimited case.
                QГРП.Text = grp.Q.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение ограничения расхода ГРП!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                QГРП.Focus();
                QГРП.SelectAll();
                // A failed flow parse also returns false, even if the pressure above was stored.
                result = false;
            }
            return result;
        }

        private void ПрименитьГРП_Click(object sender, EventArgs e)
        {
            ApplyProperties();
        }

        public override void Renew()
        {
            // Focus comes first and SelectAll last, so typing right away replaces the whole shown
            // pressure.
            начДавлениеГРП.Focus();
            ПоказатьСвойстваГРП();
            начДавлениеГРП.SelectAll();
        }
    }
}
