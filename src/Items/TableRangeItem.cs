namespace Meltalix.Mailing.Items
{
    /// <summary>
    /// Holds three amounts and a Suma flag; none of the mail classes read it.
    /// </summary>
    public class TableRangeItem
    {
        public double PoprzedniegoDnia { get; set; }
        public double BiezacyTydzien { get; set; }
        public double BiezacyMiesiac { get; set; }
        public bool Suma { get; set; }
    }
}
