namespace MustahsilWin
{
    internal class txtIntTextBox
    {
        public txtIntTextBox()
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
