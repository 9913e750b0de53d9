/*
 * A toolbar that edits the rows of a DataTable bound to a DataGridView, whose first column holds
 * ushort values. Grid must be set before either button is used, because both handlers read the
 * table captured there. Typing in the text box moves the grid's current cell to the first row
 * whose first cell shows that text. The add button parses the text, rejects zero and duplicates,
 * appends a row and then searches again so the new row becomes current. The remove button deletes
 * the row matching the current cell's value, but always leaves at least one row.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GraphEditor
{
    public class DataGridViewHead : UserControl
    {
        #region Constructors

        public DataGridViewHead()
        {
            InitializeComponent();
        }

        #endregion
        #region Проперти для внутренних полей

        public DataGridView Grid
        {
            get { return grid; }
            set
            {
                // A null assignment is ignored, so the previous grid and table stay in use.
                if (value == null) return;
                grid = value;
                // The table is taken once here, so the cast throws unless DataSource is a
                // DataTable, and a later change of DataSource is not seen.
                table = (DataTable)grid.DataSource;
            }
        }

        private DataTable table;

        private DataGridView grid;
        #endregion
        #region Events

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ushort number = 0;
            // Empty text does nothing at all.
            if (toolStripTextBox1.Text != "")
            {
                try
                {
                    // Non-digits, a sign or values above 65535 throw here and end in the catch
                    // below; for example "99999" fits the five-character limit but overflows.
                    number = ushort.Parse(toolStripTextBox1.Text);
                    if (number == 0)
                    {
                        MessageBox.Show("Диаметр не может быть нулевым!","Неверный ввод!",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        return;
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        // Unboxing row[0] as ushort requires the first column to store ushort,
                        // otherwise the exception is reported as an invalid value.
                        if ((ushort)row[0] == number)
                        {
                            // Добавить столбец нельзя, потому что такой уже существует
                            MessageBox.Show("Такой диаметр уже есть","Ошибка!",MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Недопустимое значение!", "Неверный ввод!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // A single value fills only the first column of the new row.
                table.Rows.Add(number);
                // Writing the number back normalizes the text, for example "007" becomes "7".
                toolStripTextBox1.Text = number.ToString();
                // Setting Text raises TextChanged only when the text actually differs, so the
                // search is called directly to make sure the new row is selected.
                toolStripTextBox1_TextChanged(null, null);
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (grid.CurrentCell != null)
            {
                // With a single row, deletion is refused.
                if (table.Rows.Count == 1) {
                    MessageBox.Show("Нельзя удалить все данные!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Rows are matched by value rather than by index, and the first row whose
                    // first column equals the current cell is removed.
                    if ((ushort)table.Rows[i][0] == (ushort)grid.CurrentCell.Value)
                    {
                        table.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        #endregion

        #region AdditionalMethods

        /// <summary>
        /// Пытается найти первое вхождение строки value в таблице значений грида.
        /// В случае неудачи ничего не происходит
        /// </summary>
        private void Find(string value)
        {
            // Rows are compared through their string form, so "12" matches a cell holding 12 but
            // "012" does not.
            for (int i = 0; i < grid.RowCount; i++)
            {
                if (grid[0, i].Value.ToString() == value)
                {
                    grid.CurrentCell = grid[0, i];
                    return;
                }
            }
        }

        #endregion

        #region Auto-generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridViewHead));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.Silver;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripTextBox1,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(155, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.ToolTipText = "Удалить диаметр";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.AutoSize = false;
            this.toolStripTextBox1.BackColor = System.Drawing.Color.White;
            this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolStripTextBox1.MaxLength = 5;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(105, 27);
            // Mono sizes a tool strip text box by its text alone, which leaves an empty one 0 wide
            this.toolStripTextBox1.TextBox.MinimumSize = new System.Drawing.Size(105, 0);
            this.toolStripTextBox1.TextChanged += new System.EventHandler(this.toolStripTextBox1_TextChanged);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Добавить диаметр";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // DataGridViewHead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.toolStrip1);
            this.Name = "DataGridViewHead";
            this.Size = new System.Drawing.Size(155, 25);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Every edit of the text runs the search, so the selection follows typing.
            Find(toolStripTextBox1.Text);
        }
    }
}
