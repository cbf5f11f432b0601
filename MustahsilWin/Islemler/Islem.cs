namespace MustahsilWin.Islemler
{
    /// <summary>
    /// The company web service's client (VersiyonGuncelleme.MustahsilWS.WebService) under the name
    /// the program uses. Its address comes from App.config.
    /// </summary>
    public class Islem : VersiyonGuncelleme.MustahsilWS.WebService
    {
    }
}
