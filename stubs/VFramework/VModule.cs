// Stand-in for VFramework, the maker's own framework, which can't be had: a module and its form.
using System;
using System.Data;
using System.Windows.Forms;

namespace VFramework
{
    public abstract class VModule
    {
        public abstract string ModuleName { get; }

        /// <summary>
        /// The data the host gives the module.
        /// </summary>
        public DataSet DataSet { get; set; }

        protected abstract ModuleForm CreateForm();

        /// <summary>
        /// Called by the host: opens the module's form, or nothing when CreateForm gives null.
        /// </summary>
        public void Show()
        {
            ModuleForm form = CreateForm();
            if (form == null)
                return;
            form.m_Module = this;
            form.Show();
        }
    }

    public class ModuleForm : Form
    {
        protected internal VModule m_Module;

        protected override void OnLoad(EventArgs e)
        {
            Localize();
            base.OnLoad(e);
        }

        /// <summary>
        /// Translates the form's and its controls' texts.
        /// </summary>
        protected virtual void Localize()
        {
            Text = VLoc.Get(Text);
            Localize(Controls);
        }

        private static void Localize(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (!string.IsNullOrEmpty(control.Text))
                    control.Text = VLoc.Get(control.Text);
                Localize(control.Controls);
            }
        }
    }
}
