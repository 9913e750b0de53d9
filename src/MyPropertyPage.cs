/*
 * Base for property pages. A page starts hidden; Activate shows it and calls Renew to refill its
 * fields, and Deactivate hides it. ApplyProperties marks the project as changed.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GraphEditor
{
    class MyPropertyPage : UserControl
    {
       
        protected string nameOfProperties;
        public string NameOfProperties
        {
            get
            {
                return nameOfProperties;
            }
        }
        
        protected virtual void InitializeComponent()
        {
        }
        public MyPropertyPage()
        {
            InitializeComponent();
            this.Visible = false;
        }
                
        public virtual void  Activate(object obj)
        {            
            this.Visible = true;
            Renew();
        }
        public virtual void Renew()
        {
        }
        public void Deactivate()
        {
            this.Visible = false;
        }       
        public virtual bool ApplyProperties()
        {
             Program.project.WereChanges = true;
            // The base result is false. ProjectPropertyPage calls this first only to set the
            // change flag and then returns its own result.
            return false;        
        }
                                          
    }
}
