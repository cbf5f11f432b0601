namespace VersiyonGuncelleme.MustahsilWS {

    /// <summary>
    /// Result of an ...Async call of WebService: Result is the operation's return value, and
    /// reading it raises the call's error, if any.
    /// </summary>
    public abstract class IslemCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Holds the operation's return value at index 0.
        /// </summary>
        private object[] results;

        internal IslemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public T Result {
            get {
                // Throws when the call failed (Error wrapped in a TargetInvocationException) or
                // was cancelled (InvalidOperationException), so the cast below runs only after a
                // successful call.
                this.RaiseExceptionIfNecessary();
                // For a bool result, a null element here would fail the unboxing with a
                // NullReferenceException.
                return ((T)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Each operation has its own subclass. T must match that operation's return type, or the cast
    /// in Result throws an InvalidCastException.
    /// </summary>
    public class DownloadUrlCompletedEventArgs : IslemCompletedEventArgs<string> {
        internal DownloadUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class MustahsilListesiCompletedEventArgs : IslemCompletedEventArgs<System.Data.DataSet> {
        internal MustahsilListesiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class BankaListesiCompletedEventArgs : IslemCompletedEventArgs<System.Data.DataSet> {
        internal BankaListesiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class BankaSubeListesiCompletedEventArgs : IslemCompletedEventArgs<System.Data.DataSet> {
        internal BankaSubeListesiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class KullaniciListesiCompletedEventArgs : IslemCompletedEventArgs<System.Data.DataSet> {
        internal KullaniciListesiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class BolgeListesiCompletedEventArgs : IslemCompletedEventArgs<System.Data.DataSet> {
        internal BolgeListesiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class AktifSezonCompletedEventArgs : IslemCompletedEventArgs<string> {
        internal AktifSezonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class MustahsilDetayKaydetCompletedEventArgs : IslemCompletedEventArgs<bool> {
        internal MustahsilDetayKaydetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class MustahsilCariKartAcCompletedEventArgs : IslemCompletedEventArgs<bool> {
        internal MustahsilCariKartAcCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class YeniMusteriKoduVerCompletedEventArgs : IslemCompletedEventArgs<string> {
        internal YeniMusteriKoduVerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
