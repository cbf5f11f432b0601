namespace VersiyonGuncelleme.MustahsilWS {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="WebServiceSoap", Namespace="http://tempuri.org/")]
    public class WebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback DownloadUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback MustahsilListesiOperationCompleted;
        
        private System.Threading.SendOrPostCallback BankaListesiOperationCompleted;
        
        private System.Threading.SendOrPostCallback BankaSubeListesiOperationCompleted;
        
        private System.Threading.SendOrPostCallback KullaniciListesiOperationCompleted;
        
        private System.Threading.SendOrPostCallback BolgeListesiOperationCompleted;
        
        private System.Threading.SendOrPostCallback AktifSezonOperationCompleted;
        
        private System.Threading.SendOrPostCallback MustahsilDetayKaydetOperationCompleted;
        
        private System.Threading.SendOrPostCallback MustahsilCariKartAcOperationCompleted;
        
        private System.Threading.SendOrPostCallback YeniMusteriKoduVerOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public WebService() {
            this.Url = global::VersiyonGuncelleme.Properties.Settings.Default.VersiyonGuncelleme_MustahsilWS_WebService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if (((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event DownloadUrlCompletedEventHandler DownloadUrlCompleted;
        
        public event MustahsilListesiCompletedEventHandler MustahsilListesiCompleted;
        
        public event BankaListesiCompletedEventHandler BankaListesiCompleted;
        
        public event BankaSubeListesiCompletedEventHandler BankaSubeListesiCompleted;
        
        public event KullaniciListesiCompletedEventHandler KullaniciListesiCompleted;
        
        public event BolgeListesiCompletedEventHandler BolgeListesiCompleted;
        
        public event AktifSezonCompletedEventHandler AktifSezonCompleted;
        
        public event MustahsilDetayKaydetCompletedEventHandler MustahsilDetayKaydetCompleted;
        
        public event MustahsilCariKartAcCompletedEventHandler MustahsilCariKartAcCompleted;
        
        public event YeniMusteriKoduVerCompletedEventHandler YeniMusteriKoduVerCompleted;
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadUrl() {
            object[] results = this.Invoke("DownloadUrl", new object[0]);
            return ((string)(results[0]));
        }
        
        public void DownloadUrlAsync() {
            this.DownloadUrlAsync(null);
        }
        
        public void DownloadUrlAsync(object userState) {
            if ((this.DownloadUrlOperationCompleted == null)) {
                this.DownloadUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadUrlOperationCompleted);
            }
            this.InvokeAsync("DownloadUrl", new object[0], this.DownloadUrlOperationCompleted, userState);
        }
        
        private void OnDownloadUrlOperationCompleted(object arg) {
            if ((this.DownloadUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadUrlCompleted(this, new DownloadUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MustahsilListesi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MustahsilListesi(string appSifre, System.DateTime SONTARIH) {
            object[] results = this.Invoke("MustahsilListesi", new object[] {
                        appSifre,
                        SONTARIH});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MustahsilListesiAsync(string appSifre, System.DateTime SONTARIH) {
            this.MustahsilListesiAsync(appSifre, SONTARIH, null);
        }
        
        public void MustahsilListesiAsync(string appSifre, System.DateTime SONTARIH, object userState) {
            if ((this.MustahsilListesiOperationCompleted == null)) {
                this.MustahsilListesiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMustahsilListesiOperationCompleted);
            }
            this.InvokeAsync("MustahsilListesi", new object[] {
                        appSifre,
                        SONTARIH}, this.MustahsilListesiOperationCompleted, userState);
        }
        
        private void OnMustahsilListesiOperationCompleted(object arg) {
            if ((this.MustahsilListesiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MustahsilListesiCompleted(this, new MustahsilListesiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BankaListesi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet BankaListesi(string appSifre) {
            object[] results = this.Invoke("BankaListesi", new object[] {
                        appSifre});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void BankaListesiAsync(string appSifre) {
            this.BankaListesiAsync(appSifre, null);
        }
        
        public void BankaListesiAsync(string appSifre, object userState) {
            if ((this.BankaListesiOperationCompleted == null)) {
                this.BankaListesiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBankaListesiOperationCompleted);
            }
            this.InvokeAsync("BankaListesi", new object[] {
                        appSifre}, this.BankaListesiOperationCompleted, userState);
        }
        
        private void OnBankaListesiOperationCompleted(object arg) {
            if ((this.BankaListesiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BankaListesiCompleted(this, new BankaListesiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BankaSubeListesi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet BankaSubeListesi(string appSifre) {
            object[] results = this.Invoke("BankaSubeListesi", new object[] {
                        appSifre});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void BankaSubeListesiAsync(string appSifre) {
            this.BankaSubeListesiAsync(appSifre, null);
        }
        
        public void BankaSubeListesiAsync(string appSifre, object userState) {
            if ((this.BankaSubeListesiOperationCompleted == null)) {
                this.BankaSubeListesiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBankaSubeListesiOperationCompleted);
            }
            this.InvokeAsync("BankaSubeListesi", new object[] {
                        appSifre}, this.BankaSubeListesiOperationCompleted, userState);
        }
        
        private void OnBankaSubeListesiOperationCompleted(object arg) {
            if ((this.BankaSubeListesiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BankaSubeListesiCompleted(this, new BankaSubeListesiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/KullaniciListesi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet KullaniciListesi(string appSifre) {
            object[] results = this.Invoke("KullaniciListesi", new object[] {
                        appSifre});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void KullaniciListesiAsync(string appSifre) {
            this.KullaniciListesiAsync(appSifre, null);
        }
        
        public void KullaniciListesiAsync(string appSifre, object userState) {
            if ((this.KullaniciListesiOperationCompleted == null)) {
                this.KullaniciListesiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnKullaniciListesiOperationCompleted);
            }
            this.InvokeAsync("KullaniciListesi", new object[] {
                        appSifre}, this.KullaniciListesiOperationCompleted, userState);
        }
        
        private void OnKullaniciListesiOperationCompleted(object arg) {
            if ((this.KullaniciListesiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.KullaniciListesiCompleted(this, new KullaniciListesiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BolgeListesi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet BolgeListesi(string appSifre) {
            object[] results = this.Invoke("BolgeListesi", new object[] {
                        appSifre});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void BolgeListesiAsync(string appSifre) {
            this.BolgeListesiAsync(appSifre, null);
        }
        
        public void BolgeListesiAsync(string appSifre, object userState) {
            if ((this.BolgeListesiOperationCompleted == null)) {
                this.BolgeListesiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBolgeListesiOperationCompleted);
            }
            this.InvokeAsync("BolgeListesi", new object[] {
                        appSifre}, this.BolgeListesiOperationCompleted, userState);
        }
        
        private void OnBolgeListesiOperationCompleted(object arg) {
            if ((this.BolgeListesiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BolgeListesiCompleted(this, new BolgeListesiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AktifSezon", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AktifSezon(string appSifre) {
            object[] results = this.Invoke("AktifSezon", new object[] {
                        appSifre});
            return ((string)(results[0]));
        }
        
        public void AktifSezonAsync(string appSifre) {
            this.AktifSezonAsync(appSifre, null);
        }
        
        public void AktifSezonAsync(string appSifre, object userState) {
            if ((this.AktifSezonOperationCompleted == null)) {
                this.AktifSezonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAktifSezonOperationCompleted);
            }
            this.InvokeAsync("AktifSezon", new object[] {
                        appSifre}, this.AktifSezonOperationCompleted, userState);
        }
        
        private void OnAktifSezonOperationCompleted(object arg) {
            if ((this.AktifSezonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AktifSezonCompleted(this, new AktifSezonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MustahsilDetayKaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MustahsilDetayKaydet(string appSifre, string STOKKODU, string OKUTULANBARKOD, string KULLANICIKODU, string SEZONKODU, string MUSTERIKODU, string BOLGEKODU, System.DateTime TARIH, int KASAADEDI, float BRUTKG, float DARA, float FIRE, float NETKG, float FIYAT, float NETTUTAR, int ONAYLANDIMI, string MASTERTAKIPGUID, string TAKIPGUID, System.DateTime ZAMAN, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] IMZA) {
            object[] results = this.Invoke("MustahsilDetayKaydet", new object[] {
                        appSifre,
                        STOKKODU,
                        OKUTULANBARKOD,
                        KULLANICIKODU,
                        SEZONKODU,
                        MUSTERIKODU,
                        BOLGEKODU,
                        TARIH,
                        KASAADEDI,
                        BRUTKG,
                        DARA,
                        FIRE,
                        NETKG,
                        FIYAT,
                        NETTUTAR,
                        ONAYLANDIMI,
                        MASTERTAKIPGUID,
                        TAKIPGUID,
                        ZAMAN,
                        IMZA});
            return ((bool)(results[0]));
        }
        
        public void MustahsilDetayKaydetAsync(string appSifre, string STOKKODU, string OKUTULANBARKOD, string KULLANICIKODU, string SEZONKODU, string MUSTERIKODU, string BOLGEKODU, System.DateTime TARIH, int KASAADEDI, float BRUTKG, float DARA, float FIRE, float NETKG, float FIYAT, float NETTUTAR, int ONAYLANDIMI, string MASTERTAKIPGUID, string TAKIPGUID, System.DateTime ZAMAN, byte[] IMZA) {
            this.MustahsilDetayKaydetAsync(appSifre, STOKKODU, OKUTULANBARKOD, KULLANICIKODU, SEZONKODU, MUSTERIKODU, BOLGEKODU, TARIH, KASAADEDI, BRUTKG, DARA, FIRE, NETKG, FIYAT, NETTUTAR, ONAYLANDIMI, MASTERTAKIPGUID, TAKIPGUID, ZAMAN, IMZA, null);
        }
        
        public void MustahsilDetayKaydetAsync(string appSifre, string STOKKODU, string OKUTULANBARKOD, string KULLANICIKODU, string SEZONKODU, string MUSTERIKODU, string BOLGEKODU, System.DateTime TARIH, int KASAADEDI, float BRUTKG, float DARA, float FIRE, float NETKG, float FIYAT, float NETTUTAR, int ONAYLANDIMI, string MASTERTAKIPGUID, string TAKIPGUID, System.DateTime ZAMAN, byte[] IMZA, object userState) {
            if ((this.MustahsilDetayKaydetOperationCompleted == null)) {
                this.MustahsilDetayKaydetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMustahsilDetayKaydetOperationCompleted);
            }
            this.InvokeAsync("MustahsilDetayKaydet", new object[] {
                        appSifre,
                        STOKKODU,
                        OKUTULANBARKOD,
                        KULLANICIKODU,
                        SEZONKODU,
                        MUSTERIKODU,
                        BOLGEKODU,
                        TARIH,
                        KASAADEDI,
                        BRUTKG,
                        DARA,
                        FIRE,
                        NETKG,
                        FIYAT,
                        NETTUTAR,
                        ONAYLANDIMI,
                        MASTERTAKIPGUID,
                        TAKIPGUID,
                        ZAMAN,
                        IMZA}, this.MustahsilDetayKaydetOperationCompleted, userState);
        }
        
        private void OnMustahsilDetayKaydetOperationCompleted(object arg) {
            if ((this.MustahsilDetayKaydetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MustahsilDetayKaydetCompleted(this, new MustahsilDetayKaydetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MustahsilCariKartAc", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MustahsilCariKartAc(string appSifre, string MUSTERIKODU, string UNVAN, string ADRES, string IL, string ILCE, string TELEFON, string BOLGEKODU, string VD, string VN, string TCKIMLIKNUMARASI, string IBANNUMARASI, string BANKAKODU, string SUBEKODU, string HESAPNO, string NETBANKAKODU, string NETSUBEKODU) {
            object[] results = this.Invoke("MustahsilCariKartAc", new object[] {
                        appSifre,
                        MUSTERIKODU,
                        UNVAN,
                        ADRES,
                        IL,
                        ILCE,
                        TELEFON,
                        BOLGEKODU,
                        VD,
                        VN,
                        TCKIMLIKNUMARASI,
                        IBANNUMARASI,
                        BANKAKODU,
                        SUBEKODU,
                        HESAPNO,
                        NETBANKAKODU,
                        NETSUBEKODU});
            return ((bool)(results[0]));
        }
        
        public void MustahsilCariKartAcAsync(string appSifre, string MUSTERIKODU, string UNVAN, string ADRES, string IL, string ILCE, string TELEFON, string BOLGEKODU, string VD, string VN, string TCKIMLIKNUMARASI, string IBANNUMARASI, string BANKAKODU, string SUBEKODU, string HESAPNO, string NETBANKAKODU, string NETSUBEKODU) {
            this.MustahsilCariKartAcAsync(appSifre, MUSTERIKODU, UNVAN, ADRES, IL, ILCE, TELEFON, BOLGEKODU, VD, VN, TCKIMLIKNUMARASI, IBANNUMARASI, BANKAKODU, SUBEKODU, HESAPNO, NETBANKAKODU, NETSUBEKODU, null);
        }
        
        public void MustahsilCariKartAcAsync(string appSifre, string MUSTERIKODU, string UNVAN, string ADRES, string IL, string ILCE, string TELEFON, string BOLGEKODU, string VD, string VN, string TCKIMLIKNUMARASI, string IBANNUMARASI, string BANKAKODU, string SUBEKODU, string HESAPNO, string NETBANKAKODU, string NETSUBEKODU, object userState) {
            if ((this.MustahsilCariKartAcOperationCompleted == null)) {
                this.MustahsilCariKartAcOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMustahsilCariKartAcOperationCompleted);
            }
            this.InvokeAsync("MustahsilCariKartAc", new object[] {
                        appSifre,
                        MUSTERIKODU,
                        UNVAN,
                        ADRES,
                        IL,
                        ILCE,
                        TELEFON,
                        BOLGEKODU,
                        VD,
                        VN,
                        TCKIMLIKNUMARASI,
                        IBANNUMARASI,
                        BANKAKODU,
                        SUBEKODU,
                        HESAPNO,
                        NETBANKAKODU,
                        NETSUBEKODU}, this.MustahsilCariKartAcOperationCompleted, userState);
        }
        
        private void OnMustahsilCariKartAcOperationCompleted(object arg) {
            if ((this.MustahsilCariKartAcCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MustahsilCariKartAcCompleted(this, new MustahsilCariKartAcCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/YeniMusteriKoduVer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string YeniMusteriKoduVer(string appSifre) {
            object[] results = this.Invoke("YeniMusteriKoduVer", new object[] {
                        appSifre});
            return ((string)(results[0]));
        }
        
        public void YeniMusteriKoduVerAsync(string appSifre) {
            this.YeniMusteriKoduVerAsync(appSifre, null);
        }
        
        public void YeniMusteriKoduVerAsync(string appSifre, object userState) {
            if ((this.YeniMusteriKoduVerOperationCompleted == null)) {
                this.YeniMusteriKoduVerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnYeniMusteriKoduVerOperationCompleted);
            }
            this.InvokeAsync("YeniMusteriKoduVer", new object[] {
                        appSifre}, this.YeniMusteriKoduVerOperationCompleted, userState);
        }
        
        private void OnYeniMusteriKoduVerOperationCompleted(object arg) {
            if ((this.YeniMusteriKoduVerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.YeniMusteriKoduVerCompleted(this, new YeniMusteriKoduVerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DownloadUrlCompletedEventHandler(object sender, DownloadUrlCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void MustahsilListesiCompletedEventHandler(object sender, MustahsilListesiCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void BankaListesiCompletedEventHandler(object sender, BankaListesiCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void BankaSubeListesiCompletedEventHandler(object sender, BankaSubeListesiCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void KullaniciListesiCompletedEventHandler(object sender, KullaniciListesiCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void BolgeListesiCompletedEventHandler(object sender, BolgeListesiCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void AktifSezonCompletedEventHandler(object sender, AktifSezonCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void MustahsilDetayKaydetCompletedEventHandler(object sender, MustahsilDetayKaydetCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void MustahsilCariKartAcCompletedEventHandler(object sender, MustahsilCariKartAcCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void YeniMusteriKoduVerCompletedEventHandler(object sender, YeniMusteriKoduVerCompletedEventArgs e);
}
