namespace GraphEditor
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.точкаПереломаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.новаяВершинаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.СтрокаСостояния = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.файлToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.новыйПроектToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.открытьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сохранитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сохранитьКакToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.загрузитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.фоноваяКартинкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.убратьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.выходToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.графToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.вставитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.вершинаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.дугаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.удалитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.удалитьВыделенноеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.видToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.настройкаВидаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.масштабToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.графToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.увеличитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.уменьшитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.фоновыйРисунокToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.увеличитьФонToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.уменьшитьФонToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.расчетыToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.задатьГРПToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.гидравлическийРасчетToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.тупиковаяСетьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.кольцеваяСетьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортаментToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сортаментТрубToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new GraphEditor.MyPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new GraphEditor.MyTabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.nodeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.edgeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStrip1.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.точкаПереломаToolStripMenuItem,
            this.новаяВершинаToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(212, 52);
            // 
            // точкаПереломаToolStripMenuItem
            // 
            this.точкаПереломаToolStripMenuItem.Name = "точкаПереломаToolStripMenuItem";
            this.точкаПереломаToolStripMenuItem.Size = new System.Drawing.Size(211, 24);
            this.точкаПереломаToolStripMenuItem.Text = "точка перелома";
            this.точкаПереломаToolStripMenuItem.Click += new System.EventHandler(this.точкаПереломаToolStripMenuItem_Click);
            // 
            // новаяВершинаToolStripMenuItem
            // 
            this.новаяВершинаToolStripMenuItem.Name = "новаяВершинаToolStripMenuItem";
            this.новаяВершинаToolStripMenuItem.Size = new System.Drawing.Size(211, 24);
            this.новаяВершинаToolStripMenuItem.Text = "новая вершина";
            this.новаяВершинаToolStripMenuItem.Click += new System.EventHandler(this.новаяВершинаToolStripMenuItem_Click);
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.СтрокаСостояния});
            this.StatusStrip.Location = new System.Drawing.Point(0, 486);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(772, 24);
            this.StatusStrip.TabIndex = 2;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // СтрокаСостояния
            // 
            this.СтрокаСостояния.Name = "СтрокаСостояния";
            this.СтрокаСостояния.Size = new System.Drawing.Size(140, 19);
            this.СтрокаСостояния.Text = "Строка состояния";
            // 
            // mainMenu
            // 
            this.mainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.файлToolStripMenuItem,
            this.графToolStripMenuItem,
            this.видToolStripMenuItem,
            this.масштабToolStripMenuItem,
            this.расчетыToolStripMenuItem,
            this.сортаментToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mainMenu.Size = new System.Drawing.Size(772, 27);
            this.mainMenu.TabIndex = 3;
            this.mainMenu.Text = "menuStrip1";
            // 
            // файлToolStripMenuItem
            // 
            this.файлToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.новыйПроектToolStripMenuItem,
            this.открытьToolStripMenuItem,
            this.сохранитьToolStripMenuItem,
            this.сохранитьКакToolStripMenuItem,
            this.загрузитьToolStripMenuItem,
            this.выходToolStripMenuItem});
            this.файлToolStripMenuItem.Name = "файлToolStripMenuItem";
            this.файлToolStripMenuItem.Size = new System.Drawing.Size(59, 23);
            this.файлToolStripMenuItem.Text = "&Файл";
            // 
            // новыйПроектToolStripMenuItem
            // 
            this.новыйПроектToolStripMenuItem.Name = "новыйПроектToolStripMenuItem";
            this.новыйПроектToolStripMenuItem.Size = new System.Drawing.Size(227, 24);
            this.новыйПроектToolStripMenuItem.Text = "Новый проект";
            this.новыйПроектToolStripMenuItem.Click += new System.EventHandler(this.новыйПроектToolStripMenuItem_Click);
            // 
            // открытьToolStripMenuItem
            // 
            this.открытьToolStripMenuItem.Name = "открытьToolStripMenuItem";
            this.открытьToolStripMenuItem.Size = new System.Drawing.Size(227, 24);
            this.открытьToolStripMenuItem.Text = "Открыть...";
            this.открытьToolStripMenuItem.Click += new System.EventHandler(this.открытьToolStripMenuItem_Click);
            // 
            // сохранитьToolStripMenuItem
            // 
            this.сохранитьToolStripMenuItem.Name = "сохранитьToolStripMenuItem";
            this.сохранитьToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.сохранитьToolStripMenuItem.Size = new System.Drawing.Size(227, 24);
            this.сохранитьToolStripMenuItem.Text = "Сохранить";
            this.сохранитьToolStripMenuItem.Click += new System.EventHandler(this.сохранитьToolStripMenuItem_Click);
            // 
            // сохранитьКакToolStripMenuItem
            // 
            this.сохранитьКакToolStripMenuItem.Name = "сохранитьКакToolStripMenuItem";
            this.сохранитьКакToolStripMenuItem.Size = new System.Drawing.Size(227, 24);
            this.сохранитьКакToolStripMenuItem.Text = "Сохранить как...";
            this.сохранитьКакToolStripMenuItem.Click += new System.EventHandler(this.сохранитьКакToolStripMenuItem_Click);
            // 
            // загрузитьToolStripMenuItem
            // 
            this.загрузитьToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.фоноваяКартинкаToolStripMenuItem,
            this.убратьToolStripMenuItem});
            this.загрузитьToolStripMenuItem.Name = "загрузитьToolStripMenuItem";
            this.загрузитьToolStripMenuItem.Size = new System.Drawing.Size(227, 24);
            this.загрузитьToolStripMenuItem.Text = "Фоновый рисунок";
            // 
            // фоноваяКартинкаToolStripMenuItem
            // 
            this.фоноваяКартинкаToolStripMenuItem.Name = "фоноваяКартинкаToolStripMenuItem";
            this.фоноваяКартинкаToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.фоноваяКартинкаToolStripMenuItem.Size = new System.Drawing.Size(221, 24);
            this.фоноваяКартинкаToolStripMenuItem.Text = "Загрузить";
            this.фоноваяКартинкаToolStripMenuItem.Click += new System.EventHandler(this.фоноваяКартинкаToolStripMenuItem_Click);
            // 
            // убратьToolStripMenuItem
            // 
            this.убратьToolStripMenuItem.Name = "убратьToolStripMenuItem";
            this.убратьToolStripMenuItem.Size = new System.Drawing.Size(221, 24);
            this.убратьToolStripMenuItem.Text = "Убрать";
            this.убратьToolStripMenuItem.Click += new System.EventHandler(this.убратьToolStripMenuItem_Click);
            // 
            // выходToolStripMenuItem
            // 
            this.выходToolStripMenuItem.Name = "выходToolStripMenuItem";
            this.выходToolStripMenuItem.Size = new System.Drawing.Size(227, 24);
            this.выходToolStripMenuItem.Text = "В&ыход";
            this.выходToolStripMenuItem.Click += new System.EventHandler(this.выходToolStripMenuItem_Click);
            // 
            // графToolStripMenuItem
            // 
            this.графToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.вставитьToolStripMenuItem,
            this.удалитьToolStripMenuItem});
            this.графToolStripMenuItem.Name = "графToolStripMenuItem";
            this.графToolStripMenuItem.Size = new System.Drawing.Size(55, 23);
            this.графToolStripMenuItem.Text = "&Сеть";
            // 
            // вставитьToolStripMenuItem
            // 
            this.вставитьToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.вершинаToolStripMenuItem,
            this.дугаToolStripMenuItem});
            this.вставитьToolStripMenuItem.Name = "вставитьToolStripMenuItem";
            this.вставитьToolStripMenuItem.Size = new System.Drawing.Size(159, 24);
            this.вставитьToolStripMenuItem.Text = "&Вставить";
            // 
            // вершинаToolStripMenuItem
            // 
            this.вершинаToolStripMenuItem.Name = "вершинаToolStripMenuItem";
            this.вершинаToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.вершинаToolStripMenuItem.Text = "Узел";
            this.вершинаToolStripMenuItem.Click += new System.EventHandler(this.вершинаToolStripMenuItem_Click);
            // 
            // дугаToolStripMenuItem
            // 
            this.дугаToolStripMenuItem.Name = "дугаToolStripMenuItem";
            this.дугаToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.дугаToolStripMenuItem.Text = "Участок";
            this.дугаToolStripMenuItem.Click += new System.EventHandler(this.дугаToolStripMenuItem_Click);
            // 
            // удалитьToolStripMenuItem
            // 
            this.удалитьToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.удалитьВыделенноеToolStripMenuItem});
            this.удалитьToolStripMenuItem.Name = "удалитьToolStripMenuItem";
            this.удалитьToolStripMenuItem.Size = new System.Drawing.Size(159, 24);
            this.удалитьToolStripMenuItem.Text = "Удалить";
            // 
            // удалитьВыделенноеToolStripMenuItem
            // 
            this.удалитьВыделенноеToolStripMenuItem.Name = "удалитьВыделенноеToolStripMenuItem";
            this.удалитьВыделенноеToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.удалитьВыделенноеToolStripMenuItem.Size = new System.Drawing.Size(316, 24);
            this.удалитьВыделенноеToolStripMenuItem.Text = "Удалить выделенное";
            this.удалитьВыделенноеToolStripMenuItem.Click += new System.EventHandler(this.удалитьВыделенноеToolStripMenuItem_Click);
            // 
            // видToolStripMenuItem
            // 
            this.видToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.настройкаВидаToolStripMenuItem});
            this.видToolStripMenuItem.Name = "видToolStripMenuItem";
            this.видToolStripMenuItem.Size = new System.Drawing.Size(48, 23);
            this.видToolStripMenuItem.Text = "&Вид";
            // 
            // настройкаВидаToolStripMenuItem
            // 
            this.настройкаВидаToolStripMenuItem.Name = "настройкаВидаToolStripMenuItem";
            this.настройкаВидаToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
            this.настройкаВидаToolStripMenuItem.Text = "Настройка вида...";
            this.настройкаВидаToolStripMenuItem.Click += new System.EventHandler(this.настройкаВидаToolStripMenuItem_Click);
            // 
            // масштабToolStripMenuItem
            // 
            this.масштабToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.графToolStripMenuItem1,
            this.фоновыйРисунокToolStripMenuItem});
            this.масштабToolStripMenuItem.Name = "масштабToolStripMenuItem";
            this.масштабToolStripMenuItem.Size = new System.Drawing.Size(85, 23);
            this.масштабToolStripMenuItem.Text = "&Масштаб";
            // 
            // графToolStripMenuItem1
            // 
            this.графToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.увеличитьToolStripMenuItem,
            this.уменьшитьToolStripMenuItem});
            this.графToolStripMenuItem1.Name = "графToolStripMenuItem1";
            this.графToolStripMenuItem1.Size = new System.Drawing.Size(225, 24);
            this.графToolStripMenuItem1.Text = "Документ";
            // 
            // увеличитьToolStripMenuItem
            // 
            this.увеличитьToolStripMenuItem.Name = "увеличитьToolStripMenuItem";
            this.увеличитьToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+\"+\"";
            this.увеличитьToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.F17)
                        | System.Windows.Forms.Keys.Control)));
            this.увеличитьToolStripMenuItem.Size = new System.Drawing.Size(241, 24);
            this.увеличитьToolStripMenuItem.Text = "Увеличить";
            this.увеличитьToolStripMenuItem.Click += new System.EventHandler(this.увеличитьToolStripMenuItem_Click);
            // 
            // уменьшитьToolStripMenuItem
            // 
            this.уменьшитьToolStripMenuItem.Name = "уменьшитьToolStripMenuItem";
            this.уменьшитьToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+\"-\"";
            this.уменьшитьToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.F17)
                        | System.Windows.Forms.Keys.Control)));
            this.уменьшитьToolStripMenuItem.Size = new System.Drawing.Size(241, 24);
            this.уменьшитьToolStripMenuItem.Text = "Уменьшить";
            this.уменьшитьToolStripMenuItem.Click += new System.EventHandler(this.уменьшитьToolStripMenuItem_Click);
            // 
            // фоновыйРисунокToolStripMenuItem
            // 
            this.фоновыйРисунокToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.увеличитьФонToolStripMenuItem,
            this.уменьшитьФонToolStripMenuItem});
            this.фоновыйРисунокToolStripMenuItem.Name = "фоновыйРисунокToolStripMenuItem";
            this.фоновыйРисунокToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
            this.фоновыйРисунокToolStripMenuItem.Text = "Фоновый рисунок";
            // 
            // увеличитьФонToolStripMenuItem
            // 
            this.увеличитьФонToolStripMenuItem.Name = "увеличитьФонToolStripMenuItem";
            this.увеличитьФонToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.увеличитьФонToolStripMenuItem.Size = new System.Drawing.Size(262, 24);
            this.увеличитьФонToolStripMenuItem.Text = "Увеличить";
            this.увеличитьФонToolStripMenuItem.Click += new System.EventHandler(this.увеличитьФонToolStripMenuItem_Click);
            // 
            // уменьшитьФонToolStripMenuItem
            // 
            this.уменьшитьФонToolStripMenuItem.Name = "уменьшитьФонToolStripMenuItem";
            this.уменьшитьФонToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.уменьшитьФонToolStripMenuItem.Size = new System.Drawing.Size(262, 24);
            this.уменьшитьФонToolStripMenuItem.Text = "Уменьшить";
            this.уменьшитьФонToolStripMenuItem.Click += new System.EventHandler(this.уменьшитьФонToolStripMenuItem_Click);
            // 
            // расчетыToolStripMenuItem
            // 
            this.расчетыToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.задатьГРПToolStripMenuItem,
            this.гидравлическийРасчетToolStripMenuItem});
            this.расчетыToolStripMenuItem.Name = "расчетыToolStripMenuItem";
            this.расчетыToolStripMenuItem.Size = new System.Drawing.Size(81, 23);
            this.расчетыToolStripMenuItem.Text = "&Расчеты";
            // 
            // задатьГРПToolStripMenuItem
            // 
            this.задатьГРПToolStripMenuItem.Name = "задатьГРПToolStripMenuItem";
            this.задатьГРПToolStripMenuItem.Size = new System.Drawing.Size(188, 24);
            this.задатьГРПToolStripMenuItem.Text = "Задать ГРП";
            this.задатьГРПToolStripMenuItem.Click += new System.EventHandler(this.задатьГРПToolStripMenuItem_Click);
            // 
            // гидравлическийРасчетToolStripMenuItem
            // 
            this.гидравлическийРасчетToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.тупиковаяСетьToolStripMenuItem,
            this.кольцеваяСетьToolStripMenuItem});
            this.гидравлическийРасчетToolStripMenuItem.Name = "гидравлическийРасчетToolStripMenuItem";
            this.гидравлическийРасчетToolStripMenuItem.Size = new System.Drawing.Size(188, 24);
            this.гидравлическийРасчетToolStripMenuItem.Text = "Гидр. расчет";
            // 
            // тупиковаяСетьToolStripMenuItem
            // 
            this.тупиковаяСетьToolStripMenuItem.Name = "тупиковаяСетьToolStripMenuItem";
            this.тупиковаяСетьToolStripMenuItem.Size = new System.Drawing.Size(207, 24);
            this.тупиковаяСетьToolStripMenuItem.Text = "Тупиковая сеть";
            this.тупиковаяСетьToolStripMenuItem.Click += new System.EventHandler(this.тупиковаяСетьToolStripMenuItem_Click);
            // 
            // кольцеваяСетьToolStripMenuItem
            // 
            this.кольцеваяСетьToolStripMenuItem.Enabled = false;
            this.кольцеваяСетьToolStripMenuItem.Name = "кольцеваяСетьToolStripMenuItem";
            this.кольцеваяСетьToolStripMenuItem.Size = new System.Drawing.Size(207, 24);
            this.кольцеваяСетьToolStripMenuItem.Text = "Кольцевая сеть";
            this.кольцеваяСетьToolStripMenuItem.Click += new System.EventHandler(this.кольцеваяСетьToolStripMenuItem_Click);
            // 
            // сортаментToolStripMenuItem
            // 
            this.сортаментToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.сортаментТрубToolStripMenuItem});
            this.сортаментToolStripMenuItem.Name = "сортаментToolStripMenuItem";
            this.сортаментToolStripMenuItem.Size = new System.Drawing.Size(100, 23);
            this.сортаментToolStripMenuItem.Text = "С&ортамент";
            // 
            // сортаментТрубToolStripMenuItem
            // 
            this.сортаментТрубToolStripMenuItem.Name = "сортаментТрубToolStripMenuItem";
            this.сортаментТрубToolStripMenuItem.Size = new System.Drawing.Size(227, 24);
            this.сортаментТрубToolStripMenuItem.Text = "Сортамент труб...";
            this.сортаментТрубToolStripMenuItem.Click += new System.EventHandler(this.сортаментТрубToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.AutoScrollMinSize = new System.Drawing.Size(180, 418);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(772, 430);
            this.splitContainer1.SplitterDistance = 566;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(3000, 3000);
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(566, 430);
            this.panel1.TabIndex = 1;
            this.panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel1_Scroll);
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.MinimumSize = new System.Drawing.Size(180, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(202, 430);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(194, 404);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Свойства";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 27);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(772, 459);
            this.splitContainer2.SplitterDistance = 25;
            this.splitContainer2.TabIndex = 6;
            this.splitContainer2.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator,
            this.nodeToolStripButton,
            this.edgeToolStripButton,
            this.deleteToolStripButton,
            this.toolStripSeparator1});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(12, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(314, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
            this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newToolStripButton.Text = "&New";
            this.newToolStripButton.ToolTipText = "Создать";
            this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.ToolTipText = "Открыть";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.ToolTipText = "Сохранить";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // nodeToolStripButton
            // 
            this.nodeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nodeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("nodeToolStripButton.Image")));
            this.nodeToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.nodeToolStripButton.Name = "nodeToolStripButton";
            this.nodeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.nodeToolStripButton.Text = "toolStripButton1";
            this.nodeToolStripButton.ToolTipText = "Узел";
            this.nodeToolStripButton.Click += new System.EventHandler(this.nodeToolStripButton_Click);
            // 
            // edgeToolStripButton
            // 
            this.edgeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.edgeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("edgeToolStripButton.Image")));
            this.edgeToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.edgeToolStripButton.Name = "edgeToolStripButton";
            this.edgeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.edgeToolStripButton.Text = "toolStripButton2";
            this.edgeToolStripButton.ToolTipText = "Участок";
            this.edgeToolStripButton.Click += new System.EventHandler(this.edgeToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.RightToLeftAutoMirrorImage = true;
            this.deleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.deleteToolStripButton.Text = "Delete";
            this.deleteToolStripButton.ToolTipText = "Удалить выделенное";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(772, 510);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.mainMenu);
            this.Controls.Add(this.StatusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(500, 545);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Газоснабжение";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem точкаПереломаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem новаяВершинаToolStripMenuItem;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel СтрокаСостояния;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem файлToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem новыйПроектToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem открытьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem сохранитьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem сохранитьКакToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem загрузитьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem фоноваяКартинкаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem убратьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem выходToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem графToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem вставитьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem вершинаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem дугаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem удалитьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem удалитьВыделенноеToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem видToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem настройкаВидаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem масштабToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem графToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem увеличитьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem уменьшитьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem фоновыйРисунокToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem увеличитьФонToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem уменьшитьФонToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem расчетыToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem задатьГРПToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem гидравлическийРасчетToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem тупиковаяСетьToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private MyPanel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private MyTabPage tabPage1;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripButton nodeToolStripButton;
        private System.Windows.Forms.ToolStripButton edgeToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem сортаментToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem сортаментТрубToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem кольцеваяСетьToolStripMenuItem;
    }
}
