/*
 * Carries the cost accounting assignment of one booking and turns it into a "[Kostenrechnung]"
 * block. MtaBuchungssatz.GetData appends this block after the basic data when its Kostenrechnung
 * property is set. Up to three cost centres, each with a number and a label, plus a cost or
 * revenue type number are held as plain properties. GetData writes each one as a key=value line.
 * It skips strings that are null and numbers equal to the constructor's defaults: 1 for the
 * assignment field and 0 for the type number.
 */
namespace AkteImporter.IO.MtaDocument
{
    /// <summary>
    /// Orgname:   CMtaKostenRechnung
    /// 
    /// </summary>
    public class MtaKostenRechnung
    {

        /// <summary>
        /// STartblock
        /// </summary>
        private const string StartBlock = "\r\n      [Kostenrechnung]";

        /// <summary>
        /// Endblock
        /// </summary>
        private const string EndBlock = "\r\n      [END]";




        /// <summary>
        /// Defaults to 1 and is written as plBuchNrKost only when changed; for example, 2 gives
        /// plBuchNrKost=2.
        /// </summary>
        public int ZuordnungFibuBuKostStBu { get; set; }

        public string NummerKostenstelleKostenkreis1 { get; set; }

        public string BezeichnungKostenstelleKostenkreis1 { get; set; }

        public string NummerKostenstelleKostenkreis2 { get; set; }


        public string BezeichnungKostenstelleKostenkreis2 { get; set; }


        public string NummerKostenstelleKostenkreis3 { get; set; }


        public string BezeichnungKostenstelleKostenkreis3 { get; set; }


        public int NummerKostenErloesart { get; set; }



        /// <summary>
        /// Only the first cost centre number is a required argument; omitted arguments stay null
        /// and produce no lines. A null kostNr1 is accepted and likewise suppresses psKost1Nr.
        /// </summary>
        public MtaKostenRechnung(string kostNr1, string bezKost1 = null, string kostNr2 = null,
            string bezKost2 = null, string kostNr3 = null, string bezKost3 = null)
        {
            this.ZuordnungFibuBuKostStBu = 1;
            this.NummerKostenstelleKostenkreis1 = kostNr1;
            this.BezeichnungKostenstelleKostenkreis1 = bezKost1;
            this.NummerKostenstelleKostenkreis2 = kostNr2;
            this.BezeichnungKostenstelleKostenkreis2 = bezKost2;
            this.NummerKostenstelleKostenkreis3 = kostNr3;
            this.BezeichnungKostenstelleKostenkreis3 = bezKost3;
            this.NummerKostenErloesart = 0;
        }




        /// <summary>
        /// Erstellt die MTA-Daten für diesen Abschnitt
        /// </summary>
        /// <returns>MTA-Datensatz</returns>
        public string GetData()
        {

            string T = "\r\n        ";
            string Ret = string.Empty;

            Ret += StartBlock; 
            if (this.ZuordnungFibuBuKostStBu != 1)
            {
                Ret += T + "plBuchNrKost=" + this.ZuordnungFibuBuKostStBu.ToString();
            }


            // Only null suppresses a key, so an empty string still writes "psKost1Nr=" with no
            // value.
            if (this.NummerKostenstelleKostenkreis1 != null)
            {
                Ret += T + "psKost1Nr=" + this.NummerKostenstelleKostenkreis1;
            }


            if (this.BezeichnungKostenstelleKostenkreis1 != null)
            {
                Ret += T + "psBezeichnung1=" + this.BezeichnungKostenstelleKostenkreis1;
            }


            if (this.NummerKostenstelleKostenkreis2 != null)
            {
                Ret += T + "psKost2Nr=" + this.NummerKostenstelleKostenkreis2;
            }


            if (this.BezeichnungKostenstelleKostenkreis2 != null)
            {
                Ret += T + "psBezeichnung2=" + this.BezeichnungKostenstelleKostenkreis2;
            }


            if (this.NummerKostenstelleKostenkreis3 != null)
            {
                Ret += T + "psKost3Nr=" + this.NummerKostenstelleKostenkreis3;
            }


            if (this.BezeichnungKostenstelleKostenkreis3 != null)
            {
                Ret += T + "psBezeichnung3=" + this.BezeichnungKostenstelleKostenkreis3;

            }


            // 0 means no type; any other value, negative included, is written.
            if (this.NummerKostenErloesart != 0)
            {
                Ret += T + "plKostenartNr=" + this.NummerKostenErloesart.ToString();
            }

            Ret += EndBlock;

            return Ret;
        }


        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Each call serialises the block again from the current property values.
            return this.GetData();
        }
    }
}
