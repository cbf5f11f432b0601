using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MustahsilWin.Tests
{
    /// <summary>Test helpers: a fresh local database, private members, and answering dialogs.</summary>
    static class Ortak
    {
        /// <summary>Points the program at a new database file, set up as the program's start does.</summary>
        public static string YeniVeritabani()
        {
            string dosya = Path.Combine(Path.GetTempPath(), "mustahsil-" + Guid.NewGuid().ToString("N") + ".sdf");
            frmGiris.ConnectionString = "Data Source=" + dosya;
            Assert.True(MustahsilOP.VeriTabaniKur());
            MustahsilOP.VarsayilanTablolariOlustur();
            MustahsilOP.VersiyonGuncellemeIslemleri();
            return dosya;
        }

        /// <summary>The first value of a query against the current local database file.</summary>
        public static string Deger(string sql)
        {
            string dosya = frmGiris.ConnectionString.Substring("Data Source=".Length);
            using (var baglanti = new SqliteConnection("Data Source=" + dosya))
            {
                baglanti.Open();
                return Convert.ToString(new SqliteCommand(sql, baglanti).ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public static T Alan<T>(object nesne, string ad)
        {
            return (T)nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(nesne);
        }

        public static void Tikla(object form, string yontem)
        {
            form.GetType().GetMethod(yontem, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }
    }

    /// <summary>Waits for a form of type T to be shown (a modal dialog) and acts on it.</summary>
    class Diyalog<T> : IDisposable where T : Form
    {
        readonly Timer zamanlayici = new Timer { Interval = 50 };
        public int Sayi;
        public string Metin;

        public Diyalog(Action<T> islem)
        {
            zamanlayici.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                Sayi++;
                Metin = string.Join("\n", form.Controls.OfType<Label>().Select(l => l.Text));
                islem(form);
            };
            zamanlayici.Start();
        }

        public void Dispose()
        {
            zamanlayici.Stop();
            zamanlayici.Dispose();
        }

        public static Diyalog<frmMessageBox> Cevap(string dugme)
        {
            return new Diyalog<frmMessageBox>(f => Ortak.Alan<Button>(f, dugme).PerformClick());
        }
    }
}
