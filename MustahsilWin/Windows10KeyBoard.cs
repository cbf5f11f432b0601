/*
 * Starts and stops the Windows touch keyboard, TabTip.exe, from a fixed path, keeping the started
 * process in shared static state. Opening first checks for any running TabTip process by name, and
 * closing only ends the process this class started.
 */
namespace MustahsilWin
{
    public static class Windows10KeyBoard
    {
        
        public static string progFiles = @"C:\Program Files\Common Files\Microsoft Shared\ink";
        public static string keyboardPath = System.IO.Path.Combine(progFiles, "TabTip.exe");
        public static System.Diagnostics.Process keyboardProc = null;

        public static bool IsKeyboardOpen()
        {
            bool _isKeyboardVisible = false;

            System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcessesByName("TabTip");
            // Any process named TabTip counts, including one not started here.
            if (procs.Length == 0) _isKeyboardVisible = false;
            else _isKeyboardVisible = true;
            return _isKeyboardVisible;
        }


        public static void OpenKeyBoard()
        {
            if (!IsKeyboardOpen())
            {
                keyboardProc = System.Diagnostics.Process.Start(keyboardPath);
            }
        }
        public static void CloseKeyBoard()
        {
            // If the keyboard was opened elsewhere, keyboardProc is null and nothing is closed.
            if (IsKeyboardOpen() && keyboardProc != null)
            {
                if (!keyboardProc.HasExited) keyboardProc.Kill();
                keyboardProc.Dispose();
                keyboardProc.Close();
                keyboardProc = null;
            }
        }
    }
}
