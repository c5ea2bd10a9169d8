/*
 * Plain data holder for one stop: number, name, zone number, district and two double coordinates,
 * with no logic.
 */
namespace DRAVATIX.Data
{
    public class clHaltestellen
    {
        public string haltestellennr { get; set; }

        public string haltestellenname { get; set; }

        public string wabennr { get; set; }

        public string landkreis { get; set; }

        public double geolaenge { get; set; }

        public double geobreite { get; set; }
        
    }
}
