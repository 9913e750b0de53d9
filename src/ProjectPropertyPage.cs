/*
 * Property page that edits the project's минДавление, плотностьГаза and вязкостьГаза values.
 * Activate stores the project, makes the Apply button the form's accept button and shows the page;
 * Renew then copies the three values into text boxes. ApplyProperties runs from the Apply button
 * and parses each box, with an empty box restoring the project's default. A box that fails to
 * parse shows an error, is focused with its text selected, and makes the result false, but the
 * remaining boxes are still processed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GraphEditor
{
    class ProjectPropertyPage : MyPropertyPage
    {
        private DigitTextBox вязкостьГаза;
        private DigitTextBox плотностьГаза;
        private DigitTextBox минДавлениеСети;
        private Label label6;
        private Label label5;
        private Label label4;
        private Button ПрименитьПроект;
        private Project project;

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
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ПрименитьПроект = new System.Windows.Forms.Button();
            this.вязкостьГаза = new DigitTextBox();
            this.плотностьГаза = new DigitTextBox();
            this.минДавлениеСети = new DigitTextBox();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Вязкость газа (м.кв/с):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Плотность газа (кг/м.куб):";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Мин. давление в сети (Па):";
            // 
            // ПрименитьПроект
            // 
            this.ПрименитьПроект.Location = new System.Drawing.Point(49, 161);
            this.ПрименитьПроект.Name = "ПрименитьПроект";
            this.ПрименитьПроект.Size = new System.Drawing.Size(74, 20);
            this.ПрименитьПроект.TabIndex = 1;
            this.ПрименитьПроект.Text = "Применить";
            this.ПрименитьПроект.UseVisualStyleBackColor = true;
            this.ПрименитьПроект.Click += new System.EventHandler(this.ПрименитьПроект_Click);
            this.вязкостьГаза.Location = new System.Drawing.Point(27, 126);
            this.вязкостьГаза.Name = "вязкостьГаза";
            this.вязкостьГаза.Size = new System.Drawing.Size(117, 20);
            this.вязкостьГаза.TabIndex = 3;
            this.плотностьГаза.Location = new System.Drawing.Point(27, 74);
            this.плотностьГаза.Name = "плотностьГаза";
            this.плотностьГаза.Size = new System.Drawing.Size(117, 20);
            this.плотностьГаза.TabIndex = 3;
            this.минДавлениеСети.Location = new System.Drawing.Point(27, 25);
            this.минДавлениеСети.Name = "минДавлениеСети";
            this.минДавлениеСети.Size = new System.Drawing.Size(117, 20);
            this.минДавлениеСети.TabIndex = 3;
            // 
            // ProjectPropertyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.вязкостьГаза);
            this.Controls.Add(this.плотностьГаза);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.минДавлениеСети);
            this.Controls.Add(this.ПрименитьПроект);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Name = "ProjectPropertyPage";
            this.Size = new System.Drawing.Size(171, 201);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        

        public override void Activate(object obj)
        {
            project = (Project)obj;
            // Pressing Enter on the form now clicks Apply; ParentForm must already exist, so the
            // page has to be placed on a form before Activate.
            this.ParentForm.AcceptButton = ПрименитьПроект;
            nameOfProperties = "Проект";
            // The base ignores its argument; it shows the page and calls the overridden Renew,
            // which relies on project being set above.
            base.Activate(null);
        }

        private void ПоказатьСвойстваПроекта()
        {
            минДавлениеСети.Text = project.минДавление.ToString();
            плотностьГаза.Text = project.плотностьГаза.ToString();
            вязкостьГаза.Text = project.вязкостьГаза.ToString();
        }

        public override bool ApplyProperties()
        {
            base.ApplyProperties();
            bool result = true;
            
            try
            {
                if(минДавлениеСети.Text == "")
                    project.минДавление = project.DefaultминДавление;
                else 
                    project.минДавление = double.Parse(минДавлениеСети.Text);
                // The stored value is written back, so the box shows the parsed number in its
                // normal form, e.g. typed 007 becomes 7.
                минДавлениеСети.Text = project.минДавление.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение минимального давления проекта!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                минДавлениеСети.Focus();
                минДавлениеСети.SelectAll();
                result = false;
            }

            // Each field has its own try, so one bad value does not skip the others; if several
            // fail, the last failing box ends up focused.
            try
            {
                if(вязкостьГаза.Text == "")
                    project.вязкостьГаза = project.DefaultвязкостьГаза;
                else 
                    project.вязкостьГаза = double.Parse(вязкостьГаза.Text);
                вязкостьГаза.Text = project.вязкостьГаза.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение вязкости газа проекта!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                вязкостьГаза.Focus();
                вязкостьГаза.SelectAll();
                result = false;
            }
            
            try
            {
                if(плотностьГаза.Text == "")
                    project.плотностьГаза = project.DefaultплотностьГаза;
                else 
                    project.плотностьГаза = double.Parse(плотностьГаза.Text);
                плотностьГаза.Text = project.плотностьГаза.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Недопустимое значение плотности газа проекта!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                плотностьГаза.Focus();
                плотностьГаза.SelectAll();
                result = false;
            }

            return result;
        }

        private void ПрименитьПроект_Click(object sender, EventArgs e)
        {
            ApplyProperties();
        }

        public override void Renew()
        {
            // Focus comes first and SelectAll after the values are filled in, so the freshly shown
            // pressure text ends up selected.
            минДавлениеСети.Focus();
            ПоказатьСвойстваПроекта();
            минДавлениеСети.SelectAll();
        }
    }
}
