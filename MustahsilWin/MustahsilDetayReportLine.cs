/*
 * Holds one row of a detail report as a plain mutable record: identity and address text, two
 * DateTime values, per-line quantities and amounts, matching TOPLAM totals, two GUID strings and a
 * child list of rows of the same type. Nothing is computed here; callers fill every value.
 */
using System;
using System.Collections.Generic;

namespace MustahsilWin
{
    public class MustahsilDetayReportLine
    {
        /// <summary>
        /// Public backing store for Lists, so writes through either one are seen by the other,
        /// including null.
        /// </summary>
        public IList<MustahsilDetayReportLine> _mlist;

        public int ID { get; set; }
        public string MUSTERIKODU { get; set; }
        public string UNVAN { get; set; }
        public string ADRES { get; set; }
        public string IL { get; set; }
        public string ILCE { get; set; }
        public string VD { get; set; }
        public string VN { get; set; }
        public string TELEFON { get; set; }
        public string BOLGEKODU { get; set; }
        public DateTime TARIH { get; set; }
        public DateTime ZAMAN { get; set; }
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        public double KASAADEDI { get; set; }
        public double BRUTKG { get; set; }
        public double DARA { get; set; }
        public double FIRE { get; set; }
        /// <summary>
        /// Each amount is set on its own; no value is derived from the others.
        /// </summary>
        public double NETKG { get; set; }
        public double FIYAT { get; set; }
        public double NETTUTAR { get; set; }
        /// <summary>
        /// The TOPLAM totals are not summed from Lists here.
        /// </summary>
        public double TOPLAMKASAADEDI { get; set; }
        public double TOPLAMBRUTKG { get; set; }
        public double TOPLAMBDARA { get; set; }
        public double TOPLAMFIRE { get; set; }
        public double TOPLAMNETKG { get; set; }
        public double TOPLAMNETTUTAR { get; set; }
        public string MASTERTAKIPGUID { get; set; }
        public string TAKIPGUID { get; set; }
        public MustahsilDetayReportLine()
        {
            // Gives each new row its own empty child list, so Lists starts non-null.
            this.Lists = new List<MustahsilDetayReportLine>();
        }
        public IList<MustahsilDetayReportLine> Lists
        {
            get { return _mlist; }
            set { _mlist = value; }
        }
        
    }
}
