using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace MustahsilWin.Tests
{
    /// <summary>The touch keyboard, against the TabTip stand-in.</summary>
    public class KlavyeTestler
    {
        static void Bekle(bool acik)
        {
            // Polls every 50 ms up to 100 times (about 5 seconds), because the process starts and
            // exits asynchronously; the final assert fails if the expected state never arrives.
            for (int i = 0; i < 100 && Windows10KeyBoard.IsKeyboardOpen() != acik; i++) Thread.Sleep(50);
            Assert.Equal(acik, Windows10KeyBoard.IsKeyboardOpen());
        }

        [Fact]
        public void KlavyeAcilirBirKezKalirVeKapanir()
        {
            Windows10KeyBoard.keyboardPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TabTip.exe");
            Bekle(false);
            Windows10KeyBoard.OpenKeyBoard();
            Bekle(true);
            Process ilk = Windows10KeyBoard.keyboardProc;
            Windows10KeyBoard.OpenKeyBoard();
            Assert.Same(ilk, Windows10KeyBoard.keyboardProc);
            Assert.Single(Process.GetProcessesByName("TabTip"));
            Windows10KeyBoard.CloseKeyBoard();
            Assert.Null(Windows10KeyBoard.keyboardProc);
            Bekle(false);

            // A keyboard this class did not start is left open.
            Process baska = Process.Start(Windows10KeyBoard.keyboardPath);
            Bekle(true);
            Windows10KeyBoard.CloseKeyBoard();
            Thread.Sleep(200);
            Assert.True(Windows10KeyBoard.IsKeyboardOpen());
            baska.Kill();
            Bekle(false);
        }
    }
}
