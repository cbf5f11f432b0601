/*
 * Holds a designer-style components container; the constructor never calls InitializeComponent, so
 * components stays null.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace MustahsilWin
{
    class floatTextBox
    {
        private System.ComponentModel.IContainer components = null;


        #region " Windows Form Designer generated code "

        public floatTextBox()
            : base()
        {
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
