/*
 * These xUnit tests cover the program's local side against a throwaway local database: the first
 * start, version upgrades, login, farmer lookup, receipt entry and the local record classes. Most
 * tests begin with Ortak.YeniVeritabani for a fresh database, so they do not depend on each
 * other's rows. Diyalog<T> stands in for a form the code under test opens: it answers the form
 * with the named button or a callback, and counts what was shown and keeps its text. Ortak.Alan
 * and Ortak.Tikla reach form fields and event handlers by name, so renaming a control or handler
 * breaks these tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MustahsilWin.Tests
{
    /// <summary>The local side: start, login, farmer lookup, receipts and the local records.</summary>
    public class YerelTestler
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and resets the
        /// static login state the forms and record classes read, including kullaniciKodu, which the
        /// login test clears.
        /// </summary>
        public YerelTestler()
        {
            // The detail rows are later checked for exactly these values, K1 and KIRAZ.
            frmGiris.kullaniciKodu = "K1";
            frmGiris.sezonKodu = "KIRAZ";
            frmGiris.isletimSistemiDili = CultureInfo.CurrentCulture.Name;
        }

        [Fact]
        public void BaslangicYeniDosyayiKurarVeVersiyon1000eGetirir()
        {
            // A fresh GUID in "N" form (32 hex digits, no hyphens) gives a path that cannot exist
            // yet, so the start has to create the database itself.
            string dosya = Path.Combine(Path.GetTempPath(), "bos-" + Guid.NewGuid().ToString("N") + ".sdf");
            frmGiris.ConnectionString = "Data Source=" + dosya;
            // Nothing answers on these: the pull is told in a message and the start goes on.
            MustahsilOP.ws.Url = "http://localhost:1/WebService.asmx";
            // Port 1 and a one-second timeout make the ERP connection fail quickly instead of
            // stalling the test.
            frmGiris.ConnectionStringERP = "Data Source=127.0.0.1,1;Initial Catalog=ERP;User ID=sa;Password=sa;Connect Timeout=1";
            // The dialog is answered with OK; exactly one message is expected, the web service
            // one, so any extra message at start fails the count.
            using (var mesaj = Diyalog<frmMessageBox>.Cevap("btnOK"))
            using (var giris = new frmGiris())
            {
                // Show raises Load, and the start-up work runs from there.
                giris.Show();
                Assert.Equal(1, mesaj.Sayi);
                Assert.Contains("Web servisinden", mesaj.Metin);
            }
            Assert.True(File.Exists(dosya));
            // A brand-new database starts at version 1000, so no upgrade step from a lower version
            // runs on it.
            Assert.Equal("1000", Ortak.Deger("SELECT VERSIYON FROM VERSIYON"));
            foreach (string tablo in new[] { "MUSTERILER", "MUSTAHSILMASTER", "MUSTAHSILDETAY", "MUSTAHSILKASA", "BANKALAR", "BANKASUBELERI", "GUNLUK" })
                Assert.True(MustahsilOP.TabloVarMi(tablo), tablo);
            Assert.True(MustahsilOP.TabloKolonVarMi("MUSTERILER", "IBANNUMARASI"));
            Assert.True(MustahsilOP.TabloKolonVarMi("MUSTAHSILDETAY", "NETSISFISNO"));
            // This negative case keeps TabloKolonVarMi from passing by always returning true.
            Assert.False(MustahsilOP.TabloKolonVarMi("MUSTERILER", "YOKBOYLEKOLON"));
            // Four stock rows exist even though the web service never answered.
            Assert.Equal("4", Ortak.Deger("SELECT COUNT(*) FROM STOKLAR"));
        }

        [Fact]
        public void EskiVersiyonYukseltilirYeniVersiyonaDokunulmaz()
        {
            Ortak.YeniVeritabani();
            // A database still at 999 with MUSTAHSILKASA missing gets the table back.
            MustahsilOP.SQLCalistir("DROP TABLE MUSTAHSILKASA", false);
            // The version is lowered after the drop; the upgrade decides from the stored number,
            // not from which tables exist.
            MustahsilOP.SQLCalistir("UPDATE VERSIYON SET VERSIYON=999", false);
            MustahsilOP.VersiyonGuncellemeIslemleri();
            Assert.True(MustahsilOP.TabloVarMi("MUSTAHSILKASA"));
            Assert.Equal("1000", Ortak.Deger("SELECT VERSIYON FROM VERSIYON"));
            // At 1000 nothing is redone.
            MustahsilOP.SQLCalistir("DROP TABLE MUSTAHSILKASA", false);
            // With the stored version already 1000, the upgrade does nothing, so the dropped table
            // stays missing.
            MustahsilOP.VersiyonGuncellemeIslemleri();
            Assert.False(MustahsilOP.TabloVarMi("MUSTAHSILKASA"));
        }

        [Fact]
        public void GirisDogruKullaniciyiAlirYanlisiReddeder()
        {
            Ortak.YeniVeritabani();
            // The last argument is the admin flag; 0 saves a normal user.
            Assert.True(KULLANICILAR.Kaydet("ali", "Ali", "123", 0));
            using (var giris = new frmGiris())
            {
                Ortak.Alan<TextBox>(giris, "txtKullaniciKodu").Text = "ali";
                Ortak.Alan<TextBox>(giris, "txtSifre").Text = "yanlis";
                // Clearing the code first means the later check proves that login itself sets it.
                frmGiris.kullaniciKodu = "";
                using (var mesaj = Diyalog<frmMessageBox>.Cevap("btnOK"))
                using (var fis = new Diyalog<frmMustahsil>(f => f.Close()))
                {
                    Ortak.Tikla(giris, "BtnGiris_Click");
                    Assert.Equal(1, mesaj.Sayi);
                    Assert.Contains("hatalı", mesaj.Metin);
                    // A failed login opens no receipt form and leaves kullaniciKodu empty.
                    Assert.Equal(0, fis.Sayi);
                    Assert.Equal("", frmGiris.kullaniciKodu);

                    Ortak.Alan<TextBox>(giris, "txtSifre").Text = "123";
                    Ortak.Tikla(giris, "BtnGiris_Click");
                    Assert.Equal(1, fis.Sayi);
                    Assert.Equal("ali", frmGiris.kullaniciKodu);
                }
            }
        }

        /// <summary>
        /// Saves a farmer in region B1 with fixed address fields; only code, title, TC number and
        /// tax number vary.
        /// </summary>
        static void MusteriKaydet(string kod, string unvan, string tc, string vn)
        {
            Assert.True(MUSTERILER.Kaydet(kod, unvan, "ADRES", "IZMIR", "KEMALPASA", "", vn, tc, "555", "B1", 0, DateTime.Today, DateTime.Today, "", "", "", "", 0, "", ""));
        }

        static frmRehberMusteriler Ara(TextBox hedef, string unvan, string tc)
        {
            // The list is built with a spare owner form and the TextBox that gets the chosen code.
            var rehber = new frmRehberMusteriler(new Form(), hedef);
            Ortak.Alan<TextBox>(rehber, "txtUnvan").Text = unvan;
            Ortak.Alan<TextBox>(rehber, "txtTcKimlikNo").Text = tc;
            Ortak.Tikla(rehber, "BtnBul_Click");
            return rehber;
        }

        static string[] Kodlar(frmRehberMusteriler rehber)
        {
            var liste = Ortak.Alan<ListView>(rehber, "lvListeMusteriler");
            var kodlar = new string[liste.Items.Count];
            // Column 3 of each row holds the farmer code; the order is the list's order, which the
            // exact-array asserts depend on.
            for (int i = 0; i < kodlar.Length; i++) kodlar[i] = liste.Items[i].SubItems[3].Text;
            return kodlar;
        }

        [Fact]
        public void RehberAdlaYildizlaVeTcIleBulurOnaylananKoduYazar()
        {
            Ortak.YeniVeritabani();
            MusteriKaydet("M1", "ALI VELI YILMAZ", "11111111111", "");
            MusteriKaydet("M2", "VELI ALI KAYA", "", "2222222222");
            MusteriKaydet("M3", "AYSE DEMIR", "33333333333", "");
            var hedef = new TextBox();

            // Both pieces are found in either order: "ALI VELI YILMAZ" and "VELI ALI KAYA" match,
            // "AYSE DEMIR" does not, and lower-case input still matches.
            Assert.Equal(new[] { "M1", "M2" }, Kodlar(Ara(hedef, "veli*ali", "")));
            // Without a star, the words must appear together in this order, so "VELI ALI KAYA"
            // drops out.
            Assert.Equal(new[] { "M1" }, Kodlar(Ara(hedef, "ALI VELI", "")));
            // A single letter finds nothing, although every title contains an A.
            Assert.Empty(Kodlar(Ara(hedef, "A", "")));
            // The tax number matches only as a whole; the TC number as a part.
            Assert.Equal(new[] { "M2" }, Kodlar(Ara(hedef, "", "2222222222")));
            Assert.Empty(Kodlar(Ara(hedef, "", "22222")));
            Assert.Equal(new[] { "M3" }, Kodlar(Ara(hedef, "", "3333")));
            // Name and TC number together must both match.
            Assert.Equal(new[] { "M3" }, Kodlar(Ara(hedef, "DEMIR", "333")));

            var rehber = Ara(hedef, "", "3333");
            // Choosing a row asks for confirmation; cancelling leaves the target box empty.
            using (var mesaj = Diyalog<frmMessageBox>.Cevap("btnVazgec"))
                Ortak.Tikla(rehber, "LvListeMusteriler_Click");
            Assert.Equal("", hedef.Text);
            using (var mesaj = Diyalog<frmMessageBox>.Cevap("btnOK"))
            {
                Ortak.Tikla(rehber, "LvListeMusteriler_Click");
                // The confirmation names the chosen farmer's title.
                Assert.Contains("AYSE DEMIR", mesaj.Metin);
            }
            Assert.Equal("M3", hedef.Text);
        }

        /// <summary>
        /// Enters one receipt line: crate count, gross kg, tare and price, then save.
        /// </summary>
        static void Satir(frmMustahsil form, string kasa, string brut, string dara, string fiyat)
        {
            Ortak.Alan<TextBox>(form, "txtKasaAdedi").Text = kasa;
            Ortak.Alan<TextBox>(form, "txtBrutKg").Text = brut;
            Ortak.Alan<TextBox>(form, "txtDara").Text = dara;
            Ortak.Alan<TextBox>(form, "txtFiyat").Text = fiyat;
            Ortak.Tikla(form, "BtnKaydet_Click");
        }

        [Fact]
        public void FisGirilirListelenirVeGoruntulenir()
        {
            Ortak.YeniVeritabani();
            MustahsilOP.WebServistenStokKartlariniAc();
            // Region B1 belongs to season KIRAZ, which the constructor sets, so the form selects
            // it by default.
            BOLGELER.Kaydet("B1", "BOLGE 1", "H10", "K10", "KIRAZ");
            MusteriKaydet("M1", "ALI VELI", "11111111111", "");
            string guid;
            using (var giris = new frmMustahsil())
            {
                giris.Show();
                Assert.Equal("B1", Ortak.Alan<ComboBox>(giris, "cmbBolge").Text);
                using (var mesaj = Diyalog<frmMessageBox>.Cevap("btnOK"))
                {
                    // No farmer code yet, so the save is refused with a message that names the
                    // farmer field.
                    Satir(giris, "2", "100", "10", "5");
                    Assert.Contains("Müstahsil", mesaj.Metin);
                    Ortak.Alan<TextBox>(giris, "txtMusteriKodu").Text = "M1";
                    // A gross weight that is not a number is refused too; together that makes two
                    // messages and no rows stored.
                    Satir(giris, "2", "yüz", "10", "5");
                    Assert.Equal(2, mesaj.Sayi);
                }
                Assert.Equal("0", Ortak.Deger("SELECT COUNT(*) FROM MUSTAHSILDETAY"));

                // Totals traced: crates 2+3=5, net (100-10)+(200-20)=90+180=270 kg, amount
                // 90*5+180*5=1350.
                Satir(giris, "2", "100", "10", "5");
                Satir(giris, "3", "200", "20", "5");
                // This GUID ties the master row to its detail rows and to the list entry.
                guid = Ortak.Alan<string>(giris, "masterTakipGuid");
                Assert.Equal(2, Ortak.Alan<ListView>(giris, "lvDetay").Items.Count);
            }
            // Both lines share one master row.
            Assert.Equal("1", Ortak.Deger("SELECT COUNT(*) FROM MUSTAHSILMASTER"));
            Assert.Equal("2", Ortak.Deger("SELECT COUNT(*) FROM MUSTAHSILDETAY WHERE MASTERTAKIPGUID='" + guid + "' AND KULLANICIKODU='K1' AND SEZONKODU='KIRAZ'"));
            Assert.Equal("5", Ortak.Deger("SELECT KASAADEDI FROM MUSTAHSILMASTER"));
            Assert.Equal("270", Ortak.Deger("SELECT NETKG FROM MUSTAHSILMASTER"));
            Assert.Equal("1350", Ortak.Deger("SELECT NETTUTAR FROM MUSTAHSILMASTER"));

            using (var liste = new frmEvrakListesi())
            {
                // A range from yesterday to today includes today's receipt.
                Ortak.Alan<DateTimePicker>(liste, "dtpBaslangic").Value = DateTime.Today.AddDays(-1);
                Ortak.Alan<DateTimePicker>(liste, "dtpBitis").Value = DateTime.Today;
                Ortak.Tikla(liste, "BtnListele_Click");
                ListView lv = Ortak.Alan<ListView>(liste, "lvListe");
                Assert.Equal(1, lv.Items.Count);
                Assert.Equal(guid, lv.Items[0].Text);
                // Column 8 of the list row carries the crate total, 5.
                Assert.Equal("5", lv.Items[0].SubItems[8].Text);
                Assert.Equal("1350", Ortak.Alan<Button>(liste, "btnNetTutar").Text);
                Assert.Equal("NET KG :270", Ortak.Alan<Button>(liste, "btnNetKG").Text);

                // A range that ends yesterday excludes today's receipt.
                Ortak.Alan<DateTimePicker>(liste, "dtpBaslangic").Value = DateTime.Today.AddDays(-3);
                Ortak.Alan<DateTimePicker>(liste, "dtpBitis").Value = DateTime.Today.AddDays(-1);
                Ortak.Tikla(liste, "BtnListele_Click");
                Assert.Equal(0, lv.Items.Count);
            }

            // These static fields make the next form open the given receipt for viewing, not for
            // new entry.
            frmMustahsil.EVRAKGORUNTULE = true;
            frmMustahsil.GELENMASTERTAKIPGUID = guid;
            using (var goruntu = new frmMustahsil())
            {
                goruntu.Show();
                // The flag is reset during load, so a later form opens for entry again.
                Assert.False(frmMustahsil.EVRAKGORUNTULE);
                Assert.Equal("M1", Ortak.Alan<TextBox>(goruntu, "txtMusteriKodu").Text);
                Assert.Equal("ALI VELI", Ortak.Alan<Label>(goruntu, "lblUnvan").Text);
                Assert.Equal(2, Ortak.Alan<ListView>(goruntu, "lvDetay").Items.Count);
                // In view mode save is disabled, so the receipt cannot get new lines.
                Assert.False(Ortak.Alan<Button>(goruntu, "btnKaydet").Enabled);
                Assert.Contains("TUTAR: 1350", Ortak.Alan<Label>(goruntu, "lblToplam").Text);
            }
            // EvrakOku builds the print data straight from the database: one list item per detail
            // line plus totals.
            MustahsilDetayReportLine evrak = frmMustahsil.EvrakOku(guid);
            Assert.Equal(2, evrak.Lists.Count);
            Assert.Equal("KİRAZ", evrak.Lists[0].STOKADI);
            Assert.Equal(5, evrak.TOPLAMKASAADEDI);
        }

        [Fact]
        public void YerelKayitlarEklenirVeGuncellenir()
        {
            Ortak.YeniVeritabani();
            // Saving an existing user code overwrites its name, password and admin flag instead of
            // adding a row.
            Assert.True(KULLANICILAR.Kaydet("ali", "Ali", "1", 1));
            Assert.True(KULLANICILAR.Kaydet("ali", "Ali Can", "2", 0));
            Assert.True(KULLANICILAR.KullaniciGirisKontrol("ali", "2"));
            Assert.False(KULLANICILAR.KullaniciGirisKontrol("ali", "1"));
            Assert.False(KULLANICILAR.Yoneticimi("ali", "2"));
            Assert.True(KULLANICILAR.Kaydet("veli", "Veli", "3", 1));
            Assert.True(KULLANICILAR.Yoneticimi("veli", "3"));
            // Passwords are kept hashed; a row saved before that still logs in.
            Assert.NotEqual("3", Ortak.Deger("SELECT SIFRE FROM KULLANICILAR WHERE KULLANICIKODU='veli'"));
            // A row inserted with a plain-text password, bypassing Kaydet.
            MustahsilOP.SQLCalistir("INSERT INTO KULLANICILAR (KULLANICIKODU,KULLANICIADI,SIFRE,YONETICI) VALUES ('eski','Eski','4',1)", false);
            Assert.True(KULLANICILAR.Yoneticimi("eski", "4"));
            // The plain-text row still rejects a wrong password.
            Assert.False(KULLANICILAR.KullaniciGirisKontrol("eski", "5"));

            Assert.True(BANKALAR.Kaydet("10", "B10", "BANKA"));
            // Banks, branches, regions and seasons update in place on a repeated key, shown by the
            // new names and a bank count of 1.
            Assert.True(BANKALAR.Kaydet("10", "B10", "BANKA AS"));
            Assert.True(BANKASUBELERI.Kaydet("10", "20", "S20", "SUBE"));
            Assert.True(BANKASUBELERI.Kaydet("10", "20", "S20", "SUBE 2"));
            Assert.True(BOLGELER.Kaydet("B1", "BOLGE", "H10", "K10", "KIRAZ"));
            Assert.True(BOLGELER.Kaydet("B1", "BOLGE 1", "H10", "K10", "KIRAZ"));
            Assert.True(SEZONLAR.Kaydet("KIRAZ", "KIRAZ"));
            Assert.True(SEZONLAR.Kaydet("KIRAZ", "KIRAZ 2026"));
            Assert.Equal("BANKA AS|SUBE 2|BOLGE 1|KIRAZ 2026", Ortak.Deger(
                "SELECT (SELECT BANKAADI FROM BANKALAR)||'|'||(SELECT SUBEADI FROM BANKASUBELERI)||'|'||(SELECT BOLGEADI FROM BOLGELER)||'|'||(SELECT SEZONADI FROM SEZONLAR)"));
            Assert.Equal("1", Ortak.Deger("SELECT COUNT(*) FROM BANKALAR"));

            // STOKLAR only inserts: the same code twice is refused by its primary key.
            Assert.True(STOKLAR.Kaydet("H10", "KİRAZ", "KIRAZ"));
            Assert.False(STOKLAR.Kaydet("H10", "KİRAZ 2", "KIRAZ"));

            MusteriKaydet("M1", "ALI", "111", "");
            // The same code updates the farmer; the tax office column takes the value from the
            // sixth argument.
            Assert.True(MUSTERILER.Kaydet("M1", "ALI VELI", "", "", "", "VD", "", "111", "", "B1", 1, DateTime.Today, DateTime.Today, "", "", "", "", 30, "", ""));
            Assert.True(MUSTERILER.Varmi("M1"));
            Assert.Equal("VD", Ortak.Deger("SELECT VERGIDAIRESI FROM MUSTERILER"));
            Assert.Equal("ALI VELI", MUSTERILER.MusteriUnvan("M1"));
            Assert.Equal("111", MUSTERILER.MusteriTCKIMLIKNUMARASI("M1"));
            // An empty code gives an empty title, not an error.
            Assert.Equal("", MUSTERILER.MusteriUnvan(""));
            // The single saved farmer, M1, is counted.
            Assert.Equal(1, MUSTERILER.AktarilmamisMusteriKayitSayisi());
        }

        [Fact]
        public void SonTarihIkiTarihtenSonrakiniVerir()
        {
            Ortak.YeniVeritabani();
            // With no farmers, today's date is returned.
            Assert.Equal(DateTime.Today, MUSTERILER.SonTarih());
            // Each row yields the later of its two dates (M1: Mar 5 vs Mar 3, M2: Mar 1 vs Mar 4),
            // and the latest over all rows wins: Mar 5.
            MUSTERILER.Kaydet("M1", "A", "", "", "", "", "", "", "", "", 0, new DateTime(2026, 3, 5), new DateTime(2026, 3, 3), "", "", "", "", 0, "", "");
            MUSTERILER.Kaydet("M2", "B", "", "", "", "", "", "", "", "", 0, new DateTime(2026, 3, 1), new DateTime(2026, 3, 4), "", "", "", "", 0, "", "");
            Assert.Equal(new DateTime(2026, 3, 5), MUSTERILER.SonTarih());
            // The time of day is kept, so the result is Mar 9 10:30 and not midnight.
            MUSTERILER.Kaydet("M2", "B", "", "", "", "", "", "", "", "", 0, new DateTime(2026, 3, 9, 10, 30, 0), new DateTime(2026, 3, 8), "", "", "", "", 0, "", "");
            Assert.Equal(new DateTime(2026, 3, 9, 10, 30, 0), MUSTERILER.SonTarih());
        }

        [Fact]
        public void BaslikVeKasaBarkoduKayitlari()
        {
            Ortak.YeniVeritabani();
            Assert.False(MUSTAHSILMASTER.MustahsilMasterKaydiVarmi("G1"));
            // The master row is saved with 4 crates under GUID G1.
            Assert.True(MUSTAHSILMASTER.MustahsilMasterKaydet("K1", "KIRAZ", "M1", "B1", DateTime.Today, 4, 100, 10, 0, 90, 450, 0, "G1", DateTime.Now, 0, DateTime.Today));
            Assert.True(MUSTAHSILMASTER.MustahsilMasterKaydiVarmi("G1"));
            Assert.False(MUSTAHSILMASTER.MustahsilMasterYazdirilmismi("G1"));
            // Marking as printed turns the printed check from false to true.
            Assert.True(MUSTAHSILMASTER.MustahsilMasterYazdirildi("G1"));
            Assert.True(MUSTAHSILMASTER.MustahsilMasterYazdirilmismi("G1"));
            Assert.Null(MUSTAHSILMASTER.MustahsilMasterImzaKaydi("G1"));
            // Without detail lines the totals are zero.
            Assert.True(MUSTAHSILMASTER.MustahsilMasterGuncelle("G1"));
            // After the recompute from no detail lines, the 4 crates from the save no longer
            // count, so none are left to scan.
            Assert.Equal(0, MUSTAHSILKASA.OkutulacakKasaSayisi("G1"));

            Assert.True(MUSTAHSILKASA.MustahsilKasaKaydet("G1", "BARKOD1"));
            // A repeated barcode is stored again, not refused, so the count below is 3.
            Assert.True(MUSTAHSILKASA.MustahsilKasaKaydet("G1", "BARKOD1"));
            Assert.True(MUSTAHSILKASA.MustahsilKasaKaydet("G1", "BARKOD2"));
            // An empty receipt GUID is refused.
            Assert.False(MUSTAHSILKASA.MustahsilKasaKaydet("", "BARKOD3"));
            Assert.Equal(3, MUSTAHSILKASA.OkutulmusKasaSayisi("G1"));
            Assert.True(MUSTAHSILKASA.MustahsilKasaKaydiVarmi("G1", "BARKOD1"));
            // Each scan is stamped with the current time.
            Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd"), Ortak.Deger("SELECT CAST(ZAMAN AS TEXT) FROM MUSTAHSILKASA"));
            Assert.True(MUSTAHSILKASA.MustahsilKasaKaydiSil("G1", "BARKOD1"));
            Assert.False(MUSTAHSILKASA.MustahsilKasaKaydiVarmi("G1", "BARKOD1"));
            // Deleting BARKOD1 removed both of its rows, taking the count from 3 to 1.
            Assert.Equal(1, MUSTAHSILKASA.OkutulmusKasaSayisi("G1"));
            Assert.Equal(0, MUSTAHSILKASA.OkutulmusKasaSayisi(""));

            Assert.True(MustahsilOP.SQLCalistir("DELETE FROM MUSTAHSILKASA", false));
            // SQLCalistir reports a failing statement as false instead of throwing.
            Assert.False(MustahsilOP.SQLCalistir("DELETE FROM YOKBOYLETABLO", false));
        }
    }
}
