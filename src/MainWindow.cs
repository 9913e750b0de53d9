/*
 * Main form of the gas-network graph editor. It hosts a scrolling drawing panel (panel1) and a
 * property tab, and forwards mouse, wheel, key and menu input to the static Project and
 * Program.project state. A pending interactive operation is signalled by a non-null
 * Project.CancelOfOperation; most commands call it first, and Project.EndOfOperation reports back
 * when input finishes. Painting runs in two layers. First comes a cached, panel-sized slice of an
 * optional background image. Then the project is drawn under the panel's scroll offset and
 * Project.scale. The project file stays open between saves. Its layout is the project data, then
 * the background path written as a BinaryWriter string ("null" when there is none), then the
 * background scale as a float.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

namespace GraphEditor
{
    public partial class MainWindow : Form
    {

        #region Fields
        /// <summary>
        /// Extra zoom factor for the background image only; CreatePortionFromImage multiplies it by
        /// Project.scale, and it is saved after the path and restored on open.
        /// </summary>
        private float imageScale = 1.0f;
        /// <summary>
        /// Panel client point of the last right-button press; the context menu items use it,
        /// because that press is the one that opened the menu.
        /// </summary>
        private Point pointOfRight;
        /// <summary>
        /// Loaded background bitmap; null means no background, and then the background zoom submenu
        /// is disabled and its items hidden.
        /// </summary>
        private Image image;
        private string imagePath;
        /// <summary>
        /// Panel-sized bitmap holding the visible part of the background, already scrolled and
        /// scaled. It is rebuilt on scroll, resize and zoom, and Paint copies it unscaled at (0,0).
        /// </summary>
        private Bitmap drawingImage;
        /// <summary>
        /// The four property pages share tabPage1; currentPropertyPage names the one bound to the
        /// current selection.
        /// </summary>
        private ProjectPropertyPage projectPropertyPage = new ProjectPropertyPage();
        private EdgePropertyPage edgePropertyPage = new EdgePropertyPage();
        private NodePropertyPage nodePropertyPage = new NodePropertyPage();
        private GRPPropertyPage grpPropertyPage = new GRPPropertyPage();
        private MyPropertyPage currentPropertyPage;
        /// <summary>
        /// Logical document point under the cursor when a middle-button drag started; each drag
        /// move scrolls so that this point stays under the pointer.
        /// </summary>
        private Point beginMovePointInDoc;
        /// <summary>
        /// Kept open after being chosen for opening or saving, so later saves rewrite the same
        /// stream from its start without asking again; it is closed whenever another file is taken.
        /// </summary>
        private FileStream projectFile;
        #endregion
        
        public MainWindow()
        {
            //initialization
            InitializeComponent();

            // Must run before Graph_SelectedElement below, which binds the project page to
            // Program.project; it receives the 3000x3000 scroll area set in the designer.
            Program.NewProject(panel1, panel1.AutoScrollMinSize);
            panel1.Paint += this.MainWindow_Paint;
            panel1.MouseDown += this.MainWindow_MouseDown;
            
            tabPage1.Controls.Add(projectPropertyPage);
            tabPage1.Controls.Add(edgePropertyPage);
            tabPage1.Controls.Add(nodePropertyPage);
            tabPage1.Controls.Add(grpPropertyPage);
                        
            // All pages sit at the same spot in the tab, so they overlap; Graph_SelectedElement
            // switches between them through Deactivate and Activate.
            grpPropertyPage.Location = edgePropertyPage.Location = projectPropertyPage.Location = nodePropertyPage.Location = new Point(3, 6);
                        
            // Must be non-null before Graph_SelectedElement runs, because that method calls
            // Deactivate on it when the page changes; here the target is the same page, so only
            // Activate runs.
            currentPropertyPage = projectPropertyPage;
            Graph_SelectedElement(null);

            // The designer sets KeyPreview, so the form sees Escape even when a child control has
            // focus.
            KeyDown += this.MainWindow_KeyDown;
            MouseWheel += this.MainWindow_MouseWheel;
            
            СтрокаСостояния.Text = null;
            //выполняем после окончания выполнения очередной операции
            Project.EndOfOperation += Graph_EndOfOperation;

            // image is still null at this point, so the background zoom submenu always starts
            // disabled; ЗагрузкаФона enables it once a picture loads.
            if (image == null)
            {
                фоновыйРисунокToolStripMenuItem.Enabled = false;
                foreach (ToolStripMenuItem o in фоновыйРисунокToolStripMenuItem.DropDownItems)
                    o.Available = false;
            }

        }

        #region Delegates

        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels whatever operation has registered a cancel delegate, then clears the
            // hint in the status bar.
            if (e.KeyCode == Keys.Escape)
            {
                if (Project.CancelOfOperation != null) Project.CancelOfOperation();
                СтрокаСостояния.Text = null;
            }
        }
        /// <summary>
        /// действие после окончания ввода
        /// </summary>
        private void Graph_EndOfOperation(Project.WhatOperationEnd who)
        {
            // Finishing a node or an edge immediately starts input of the next one, so the user
            // can keep placing them until Escape. Any other outcome re-enables the main menu
            // disabled by the calculation commands and refreshes the property page.
            if (who == Project.WhatOperationEnd.Node) вершинаToolStripMenuItem_Click(null, null);
            else if (who == Project.WhatOperationEnd.Edge) дугаToolStripMenuItem_Click(null, null);
            else
            {
                mainMenu.Enabled = true;
                СтрокаСостояния.Text = null;
                currentPropertyPage.Renew();
                tabPage1.Text = "Свойства : " + currentPropertyPage.NameOfProperties;                
            }
        }
        // действие после перемещения вида
        private void panel1_Scroll(object sender, ScrollEventArgs e)
        {
            // The cached background depends on AutoScrollPosition, so it must be rebuilt before
            // the repaint or the picture would lag behind the graph.
            CreatePortionFromImage();
            panel1.Invalidate();
        }
        private void panel1_Resize(object sender, EventArgs e)
        {
            // drawingImage is sized to the panel, so a resize needs a new one.
            CreatePortionFromImage();
        }
        /// <summary>
        /// Does nothing without a background and disposes the previous cache first. The transform
        /// maps an image pixel p to p*(Project.scale*imageScale)+AutoScrollPosition. For example,
        /// with scroll (-200,-100), Project.scale 2 and imageScale 0.5, pixel (300,400) lands at
        /// (100,300) in the panel.
        /// </summary>
        private void CreatePortionFromImage()
        {
            if (image == null) return;
            if (drawingImage != null) 
                drawingImage.Dispose();

            drawingImage = new Bitmap(panel1.Width , panel1.Height);
            Graphics imgGraphics = Graphics.FromImage(drawingImage);
            imgGraphics.TranslateTransform(panel1.AutoScrollPosition.X, panel1.AutoScrollPosition.Y);
            imgGraphics.ScaleTransform(Project.scale * imageScale, Project.scale * imageScale);
            imgGraphics.DrawImage(image,new Point(0,0));
            imgGraphics.Dispose();
        }
        // событие рисования
        public void MainWindow_Paint(object sender, PaintEventArgs e)
        {
            // The background goes on first in plain device coordinates, since drawingImage already
            // carries scroll and zoom. The transform is set only after it.
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            if (image != null) e.Graphics.DrawImageUnscaled(drawingImage, 0, 0);
            
            // Same scroll-then-scale mapping as CreatePortionFromImage, so the graph and the
            // picture line up.
            e.Graphics.TranslateTransform(panel1.AutoScrollPosition.X, panel1.AutoScrollPosition.Y);
            e.Graphics.ScaleTransform(Project.scale, Project.scale);
            //рисуем область документа
            using (Pen documentPen = new Pen(Color.Violet, 5))
                e.Graphics.DrawRectangle(documentPen, new Rectangle(-5, -5
                    , Project.sizeOfDocument.Width+10, Project.sizeOfDocument.Height+10));

            // Draws the project in logical coordinates under this transform. Hit testing in
            // MouseDownForSelect and TranslatePhisicToLogic has to use the same mapping.
            Program.project.Draw(e.Graphics);   
        }

        // действие при нажатии кнопки мыши
        private void MainWindow_MouseDown(object sender, MouseEventArgs e)
        {
            // Selection by left click works only when no operation is pending. The current page
            // must first accept its edits. When ApplyProperties returns false, the selection and
            // the page stay as they are.
            if (e.Button == MouseButtons.Left)
            {
                if (Project.CancelOfOperation == null)
                {
                    //применяем свойства
                    if (currentPropertyPage.ApplyProperties())
                    {
                        Graph_SelectedElement(Program.project.MouseDownForSelect(e.Location));
                        panel1.Invalidate();
                    }
                }

            }
            // A right press only records its point. The context menu attached during edge input
            // then acts on it.
            if (e.Button == MouseButtons.Right)
            {
                pointOfRight = e.Location;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                // Middle drag subscribes the move and up handlers only for the duration of the
                // drag. MainWindow_MouseUp_Middle removes them again, so ordinary mouse moves
                // never scroll.
                panel1.Cursor = Cursors.Hand;
                panel1.MouseUp += this.MainWindow_MouseUp_Middle;
                panel1.MouseMove += this.MainWindow_MouseMove_Middle;
                beginMovePointInDoc = Project.TranslatePhisicToLogic(e.Location);
            }
        }

        // действия на закрытии
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved changes prompt. Yes closes only if saving succeeds, No closes without
            // saving, and Cancel keeps the form open.
            if (Program.project.WereChanges)
                switch (RememberFileSave())
                {
                    case DialogResult.Yes: if (!СохранениеПроекта()) e.Cancel = true;  
                        break;
                    case DialogResult.Cancel: e.Cancel = true; break;
                }
        }

        /// <summary>
        /// действие при прокрутке
        /// </summary>
        private void MainWindow_MouseWheel(object sender, MouseEventArgs e)
        {
            //курсор должен быть над рабочей областью
            Point pointOfMouse = panel1.PointToClient(Control.MousePosition);
            // Wheel events reach the form, and under Mono e.Location is relative to the focused
            // control, so the pointer is taken in panel coordinates; only e.Delta is used.
            if (!panel1.ClientRectangle.Contains(pointOfMouse)) return;

            // The logical point under the pointer is captured before the scale changes. After
            // zooming, MovePositionInDocument puts that same point back under the mouse, so zoom
            // centres on the cursor.
            Point pointOfCursor = Project.TranslatePhisicToLogic(pointOfMouse);

            bool wasChange;
            // Positive delta zooms in and anything else zooms out. The panel methods report
            // whether the scale actually changed, for example not when already at a limit.
            if (e.Delta > 0) wasChange = panel1.ScaleUp();
            else wasChange = panel1.ScaleDown();
            
            //если был изменен масштаб
            if (!wasChange) return;
                        
            Project.MovePositionInDocument(pointOfCursor, pointOfMouse);

            CreatePortionFromImage();
        }
        /// <summary>
        /// при движении мыши во время прокрутки
        /// </summary>
        private void MainWindow_MouseMove_Middle(object sender, MouseEventArgs e)
        {
            // Scrolls so that the document point grabbed at the middle press follows the cursor,
            // then rebuilds the background for the new offset.
            Project.MovePositionInDocument(beginMovePointInDoc, e.Location);
            CreatePortionFromImage();
            panel1.Invalidate();
        }
        /// <summary>
        /// окончание перемещения
        /// </summary>
        private void MainWindow_MouseUp_Middle(object sender, MouseEventArgs e)
        {
            // Unsubscribes both drag handlers and restores the editing cursor.
            panel1.MouseUp -= this.MainWindow_MouseUp_Middle;
            panel1.MouseMove -= this.MainWindow_MouseMove_Middle;
            panel1.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// добавляет точку перелома
        /// </summary>
        private void точкаПереломаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds a bend point to the edge being drawn, at the spot where the context menu was
            // opened.
            Program.project.AddCurvePointOfEdge(pointOfRight);
        }
        /// <summary>
        /// добавляет вершину в выбранном месте
        /// </summary>
        private void новаяВершинаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the edge being drawn with a node at the right-click spot.
            Program.project.EndEdgeByNode(pointOfRight);
        }
        /// <summary>
        /// увеличивает масштаб рисунка
        /// </summary>
        private void увеличитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the wheel handler with a delta of ±1; only its sign matters there, and the
            // handler takes the mouse position itself, so zooming is centred on the pointer.
            MainWindow_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 0 ,Control.MousePosition.X, Control.MousePosition.Y, 1));
        }
        /// <summary>
        /// уменьшает масштаб рисунка
        /// </summary>
        private void уменьшитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the zoom-in handler with a negative delta.
            MainWindow_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 0 ,Control.MousePosition.X, Control.MousePosition.Y, -1));
        }
        /// <summary>
        /// удаляет выделенный объект
        /// </summary>
        private void удалитьВыделенноеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When something was deleted, the property tab falls back to the project page, because
            // the deleted object must no longer stay bound.
            if(Program.project.DeleteSelectElement())
                 Graph_SelectedElement(null); // очищаем свойства
        }
        private void выходToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// начинает ввод узлов (отменяет текущую операцию)
        /// </summary>
        private void вершинаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any pending operation is cancelled before temporary node input starts.
            // Graph_EndOfOperation calls this method again after each node to continue input.
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            Program.project.CreateTempNode();
            СтрокаСостояния.Text = "Нажмите ESC для отмены...";
        }
        /// <summary>
        /// начинает ввод участков (отменяет текущую операцию)
        /// </summary>
        private void дугаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            // Attaches the bend-point and new-node context menu to the panel, so right clicks
            // during edge input offer those two actions.
            panel1.ContextMenuStrip = contextMenuStrip1;
            Program.project.CreateTempEdge();
            СтрокаСостояния.Text = "Нажмите ESC для отмены...";
        }
       /// <summary>
       /// начало тупиковой сети
       /// </summary>
        private void тупиковаяСетьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pending edits must apply first. The main menu stays disabled until
            // Graph_EndOfOperation reports a non-node, non-edge outcome.
            if (!currentPropertyPage.ApplyProperties()) return;

            mainMenu.Enabled = false;

            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            Program.project.ГидрРасчТупиковых();
            Project.Window.Invalidate();
        }
        /// <summary>
        /// начало кольцевой сети
        /// </summary>
        private void кольцеваяСетьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same sequence as the dead-end calculation; the designer ships this menu item
            // disabled.
            if (!currentPropertyPage.ApplyProperties()) return;

            mainMenu.Enabled = false;

            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            Program.project.РасчетКольцевых();
            Project.Window.Invalidate();
        }
       /// <summary>
       /// включить режим выбора ГРП
       /// </summary>
        private void задатьГРПToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            // The hint is shown only when ЗадатьГРП reports that selection mode started.
            if (Program.project.ЗадатьГРП())
                СтрокаСостояния.Text = "Нажмите ESC для отмены...";
        }

        /// <summary>
        /// открыть окно сортамента труб
        /// </summary>
        private void сортаментТрубToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives the project's two diameter collections. OK is taken as an edit
            // and marks the project changed, and the dialog is disposed here because ShowDialog
            // does not dispose it.
            Diameters сортамент = new Diameters(Program.project.диаметрыСталь,  Program.project.диаметрыПолиэт);
            сортамент.ShowDialog(this);
            if (сортамент.DialogResult == DialogResult.OK)
                Program.project.WereChanges = true;
            сортамент.Dispose();
        }

        /// <summary>
        /// открыть окно настройки вида
        /// </summary>
        private void настройкаВидаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Display options are copied back only on OK, but the panel repaints in either case.
            ViewOptions optView = new ViewOptions(Program.project.DisplayPropertyEdge, Program.project.DisplayPropertyNode);
            optView.ShowDialog(this);
            if (optView.DialogResult == DialogResult.OK)
            {
                Program.project.DisplayPropertyEdge = optView.OptionEdge;
                Program.project.DisplayPropertyNode = optView.OptionNode;
            }
            optView.Dispose();
            panel1.Invalidate();
        }

        #endregion

        #region Работа с файлом

        /// <summary>
        /// убрать картинку
        /// </summary>
        private void убратьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing when no background is loaded. Clearing imagePath makes the next save
            // write "null".
            if (image != null)
            {
                image.Dispose();
                image = null;  
                imagePath = null;
                фоновыйРисунокToolStripMenuItem.Enabled = false;
                foreach (ToolStripMenuItem o in фоновыйРисунокToolStripMenuItem.DropDownItems) o.Available = false;
                panel1.Invalidate();
            }
        }
        /// <summary>
        /// сохранить проект (открыть окно выбора файла если проект НЕ записывался)
        /// </summary>
        private void сохранитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancels any pending operation first, so that operation's partial input is discarded
            // before saving.
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            СтрокаСостояния.Text = null;

            СохранениеПроекта();
        }

        /// <summary>
        /// Returns true only when everything was written. The first save asks for a file; later
        /// saves seek to the start of the open stream and write over it. WereChanges is cleared
        /// only on success. On an exception the user is told to pick another file, and false is
        /// returned with the changes still flagged.
        /// </summary>
        private bool СохранениеПроекта()
        {
            if (projectFile == null)
            {
                if (!OpenFileToSaveProject()) return false;
            }
            else
                projectFile.Seek(0, SeekOrigin.Begin);

            BufferedStream bufStream = new BufferedStream(projectFile);
            try
            {
                // Project data comes first. The path string and the float follow in the order in
                // which the open handler reads them back.
                Program.project.Save(bufStream);
                //Записываем фоновый рисунок
                BinaryWriter wr = new BinaryWriter(bufStream);
                if (imagePath == null) wr.Write("null");
                else wr.Write(imagePath);
                wr.Write(this.imageScale);
                
                // Pushes the buffered bytes through to projectFile; without it the tail could stay
                // in the buffer.
                bufStream.Flush();
            }
            catch (Exception e)
            {
                MessageBox.Show("Не удалось сохранить проект!\nПожалуйста, выберите другой файл.\nСистемное сообщение: " + e.Message,
                                   "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Program.project.WereChanges = false;
            return true;
        }

        /// <summary>
        /// Returns true only when the dialog was confirmed and a stream was obtained. FilterIndex
        /// is 1-based, so 2 preselects "All files".
        /// </summary>
        private bool OpenFileToSaveProject()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "GAZ files (*.gaz)|*.gaz|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // OpenFile opens the chosen file for writing, which replaces any earlier
                // projectFile, so that one is closed first.
                if (projectFile != null)
                {
                    projectFile.Close();
                    projectFile = null;
                }
                // OpenFile returns a Stream; the cast to FileStream is needed because projectFile
                // is typed as FileStream.
                if ((projectFile = (FileStream)(saveFileDialog1.OpenFile())) != null)
                {                    
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// сохранить проект в другой файл (открыть окно выбора файла)
        /// </summary>
        private void сохранитьКакToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            СтрокаСостояния.Text = null;

            // After a new file is chosen, the normal save path runs. It now finds projectFile set,
            // seeks to 0 and writes.
            if (!OpenFileToSaveProject()) return;
            сохранитьToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// открыть файл проекта (открыть окно выбора файла)
        /// </summary>
        private bool OpenFileToLoadProject()
        {
            // On success the file is opened read-write, so the same stream can serve later saves.
            // On failure a message is shown and false is returned.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
            openFileDialog1.Filter = "GAZ files (*.gaz)|*.gaz|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    projectFile = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.ReadWrite);
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Не удалось прочитать файл с диска. Системное сообщение: " + e.Message, "Ошибка!",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return false;
        }

        private void открытьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            СтрокаСостояния.Text = null;

            // Same prompt as on closing. A failed save or Cancel aborts the open.
            if (Program.project.WereChanges)
                switch (RememberFileSave())
                {
                    case DialogResult.Yes: if (!СохранениеПроекта()) return;
                        break;
                    case DialogResult.Cancel: return;
                }

            if (projectFile != null)
            {
                projectFile.Close();
                projectFile = null;
            }
            if (!OpenFileToLoadProject()) return; //не удается выбрать файл
            try
            {
                // Removing the old background first leaves image and imagePath cleared if the file
                // fails to load.
                убратьToolStripMenuItem_Click(null, null);//убираем фоновый рисунок
                Program.LoadProject(projectFile, panel1);
                Graph_SelectedElement(null);

                // Reads the trailer right after the project data, in the order СохранениеПроекта
                // wrote it.
                BinaryReader rdr = new BinaryReader(projectFile);
                imagePath = rdr.ReadString();
                // "null" marks a project without a background. Otherwise the picture loads from
                // the stored path, and a missing picture only shows a warning.
                if (imagePath == "null") imagePath = null; else ЗагрузкаФона();
                // Read after ЗагрузкаФона, which resets imageScale to 1, so the saved scale wins.
                // The cache is rebuilt below with that scale.
                imageScale = rdr.ReadSingle();
                panel1.AutoScrollPosition = new Point(0, 0);
                CreatePortionFromImage();
                panel1.Invalidate();
            }
            catch (Exception)
            {
                //возникает при несоответствии формату файла (например, с другой версии файл)
                MessageBox.Show("Файл поврежден или имеет неизвестный формат!", "Ошибка!",
                MessageBoxButtons.OK, MessageBoxIcon.Error); 
                // Any read failure closes the file and clears projectFile, so the next save asks
                // for a file instead of writing into this one.
                projectFile.Close();
                projectFile = null;
            }
        }

        private DialogResult RememberFileSave()
        {
            // Returns Yes, No or Cancel; callers save on Yes and abort on Cancel.
            return MessageBox.Show("Сохранить изменения?", "Внимание!",MessageBoxButtons.YesNoCancel,
                                                                                      MessageBoxIcon.Warning);
        }

        /// <summary>
        /// новый файл
        /// </summary>
        private void новыйПроектToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            СтрокаСостояния.Text = null;

            if (Program.project.WereChanges)
                switch (RememberFileSave())
                {
                    case DialogResult.Yes: if (!СохранениеПроекта()) return;
                        break;
            case DialogResult.Cancel: return;
            }
      
            if (projectFile != null)
            {
                projectFile.Close();
                projectFile = null;
            }
            // Resets the scroll area before NewProject, which receives this size as the new
            // document size.
            panel1.AutoScrollMinSize = new Size(3000, 3000);
            Program.NewProject(panel1, panel1.AutoScrollMinSize);
            убратьToolStripMenuItem_Click(null, null);//убираем фоновый рисунок 
            Graph_SelectedElement(null);
            panel1.AutoScrollPosition = new Point(0, 0);
            panel1.Invalidate();
        }
        #endregion

        #region Работа с графом

        /// <summary>
        /// при выделении объетка сети переключаемся между окнами
        /// </summary>
        private void Graph_SelectedElement(object obj)
        {
            // Picks the property page from the runtime type of the selected object. GRP is tested
            // before Node, so an object that is both gets the GRP page. Any other non-null object
            // gets the edge page, and null means the project itself.
            MyPropertyPage changedForm;
            if (obj != null)
            {
                if (obj is GRP) changedForm = grpPropertyPage;
                else if (obj is Node) changedForm = nodePropertyPage;    // если узел
                else changedForm = edgePropertyPage;  // если участок
            }
            else //если проект
            {
                obj = Program.project;
                changedForm = projectPropertyPage;
            }

            // Deactivate runs only when the page changes. Activate always runs, so reselecting
            // another object of the same kind rebinds the same page.
            if (changedForm != currentPropertyPage)
            {
                currentPropertyPage.Deactivate();
                currentPropertyPage = changedForm;
            }
            currentPropertyPage.Activate(obj); 
            tabPage1.Text = "Свойства : " + currentPropertyPage.NameOfProperties;
        }

        //Открытие диалогового окна для выбора файла рисунка
        private String SelectImageFile(String initialDirectory)
        {
            // Returns the chosen path, or null when the dialog is cancelled. The ten filter
            // entries are joined with "|" into one filter string.
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}"
                , "JPG File Format(*.jpg)|*.jpg", "JPEG File Format(*.jpeg)|*.jpeg", "BMP File Format(*.bmp)|*.bmp"
                , "GIF File Format(*.gif)|*.gif", "PCX File Format(*.pcx)|*.pcx", "PSD File Format(*.psd)|*.psd"
                , "PNG File Format(*.png)|*.png", "TIFF File Format(*.tiff)|*.tiff", "WBMP File Format (*.wbmp)|*.wbmp"
                , "All files (*.*)|*.*");
            d.InitialDirectory = initialDirectory;
            d.Title = "Выбор файла рисунка";
            if (d.ShowDialog() == DialogResult.OK)
                return d.FileName;
            return null;
        }

        /// <summary>
        /// Expects imagePath to be set. A successful load resets the background scale to 1 and
        /// enables the zoom submenu. If the bitmap cannot be created, a warning is shown and image
        /// is left null.
        /// </summary>
        private void ЗагрузкаФона()
        {
            try
            {
                if (image != null) image.Dispose();
                image = new Bitmap(imagePath);
                imageScale = 1.0f;
                CreatePortionFromImage();
                фоновыйРисунокToolStripMenuItem.Enabled = true;
                foreach (ToolStripMenuItem o in фоновыйРисунокToolStripMenuItem.DropDownItems) o.Available = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Не удалось загрузить фоновый рисунок:" + e.Message, "Рисунок выбран неверно!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                image = null;    
            }
        }
        //выбор изображения как фон
        private void фоноваяКартинкаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Project.CancelOfOperation != null)
                Project.CancelOfOperation();
            СтрокаСостояния.Text = null;

            // On cancel the path is null, and the current background stays unchanged.
            String path = SelectImageFile(Directory.GetCurrentDirectory());
            if (path != null)
            {
                imagePath = path;
                ЗагрузкаФона();
            }
            panel1.Invalidate();
        }
        private void увеличитьФонToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (image != null)
            {
                ImageScaleUp();
                CreatePortionFromImage();
                panel1.Invalidate();
            }
        }
        private void уменьшитьФонToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (image != null)
            {
                ImageScaleDown();
                CreatePortionFromImage();
                panel1.Invalidate();
            }
        }
        private void ImageScaleUp()
        {
            // Steps by 0.1 below 1 and by 1 from there up. For example, 0.8 goes to 0.9 and then
            // 1. From 1 it goes to 2, and so on, until a value above 10 stops it; 10 still steps
            // to 11.
            if (imageScale < 1.0f) imageScale += 0.1f;
            else if (imageScale <= 10f) imageScale++;
        }
        private void ImageScaleDown()
        {
            // Mirror of ImageScaleUp: steps down by 1 while above 1, then by 0.1 while above 0.1.
            // For example, 3 goes to 2 and then 1, then 0.9, 0.8 and so on.
            if (imageScale > 1f) imageScale--;
            else if (imageScale > 0.1) imageScale -= 0.1f;
        }
        #endregion

        /// <summary>
        /// Each toolbar button forwards to the matching menu handler with null arguments; those
        /// handlers do not read the arguments.
        /// </summary>
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            сохранитьToolStripMenuItem_Click(null, null);
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            открытьToolStripMenuItem_Click(null, null);
        }

        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            новыйПроектToolStripMenuItem_Click(null, null);
        }

        private void nodeToolStripButton_Click(object sender, EventArgs e)
        {
            вершинаToolStripMenuItem_Click(null, null);
        }

        private void edgeToolStripButton_Click(object sender, EventArgs e)
        {
            дугаToolStripMenuItem_Click(null, null);
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            удалитьВыделенноеToolStripMenuItem_Click(null, null);
        }

    }

}
