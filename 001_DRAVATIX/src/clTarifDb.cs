/*
 * Wraps one SQLite connection whose path comes from the platform's IDbManagement service and
 * answers lookups: stop names, a stop's wabennr or haltestellennrlive, the smallest Waben count
 * between two stops, and a formatted price. getAnzahlWaben splits each stop's wabennr on '/' and
 * takes the minimum count over all start/destination pairs from the Waben table; getTarifPreis
 * looks a count up in Tarifpreise. Each lookup except getLocalDbVersion catches its exceptions,
 * stores a message in lastError and returns null, an empty string, -1 or "kein Preis".
 */
using System;
using System.Collections.Generic;
using SQLite;
using Xamarin.Forms;
using DRAVATIX.Data;


namespace DRAVATIX
{
    public class clTarifDb
    {
        public string dbPath;
        /// <summary>
        /// Null when the constructor failed; each query then throws on conn, lands in its catch,
        /// and returns its failure value.
        /// </summary>
        public SQLiteConnection conn;
        /// <summary>
        /// Only the constructor resets this to empty, so later successful calls leave an earlier
        /// error message in place.
        /// </summary>
        public string lastError;

        public clTarifDb()
		{
			try
			{
                dbPath = DependencyService.Get<IDbManagement>().GetDbPath();
                conn = new SQLiteConnection(dbPath, true);
				lastError = string.Empty;
			}
			catch(Exception e)
			{
				lastError = "clTarifDb-Konstruktor: " + e.Message;
			}
		}

        /// <summary>
        /// Returns the stop rows sorted by name.
        /// </summary>
        public List<HaltestellenName> getAllHaltestellenNamen()
		{
			try
			{
                return conn.Query<HaltestellenName>("SELECT haltestellenname FROM haltestellen ORDER BY haltestellenname; ");
			}
			catch(Exception e)
			{
				lastError = "Fehler in getAllHaltestellenNamen: " + e.Message;
				return null;
			}
		}

		public string[] getAllHaltestellenNamenAsArray()
		{
			try
			{
				List<string> namen = new List<string>();
                List<HaltestellenName> namenTabelle = conn.Query<HaltestellenName>("SELECT haltestellenname FROM haltestellen ORDER BY haltestellenname; ");
				foreach(HaltestellenName haltestelleName in namenTabelle)
				{
					namen.Add(haltestelleName.haltestellenName);
				}

				return namen.ToArray();
			}
			catch(Exception e)
			{
				lastError = "Fehler in getAllHaltestellenNamenAsArray: " + e.Message;
				return null;
			}
		}

        public List<clHaltestellen> getAllHaltestellen()
        {
            try
            {
                return conn.Query<clHaltestellen>("SELECT * FROM haltestellen ORDER BY haltestellenname; ");
            }
            catch (Exception e)
            {
                lastError = "Fehler in getAllHaltestellen: " + e.Message;
                return null;
            }
        }

		public string getWabenNr(string haltestelle)
		{
			try
			{
				string wabe = string.Empty;
				List<WabenNr> lWabe = conn.Query<WabenNr>("SELECT wabennr FROM haltestellen WHERE haltestellenname=?;", haltestelle);
				// A name with no row yields an empty string, the same value returned on failure.
				if(lWabe.Count > 0)
				{
					wabe = lWabe[0].wabenNr;
				}

				return wabe;
			}
			catch(Exception e)
			{
				lastError = "Fehler in getWabenNr: " + e.Message;
				return string.Empty;
			}
		}

		public int getAnzahlWaben(string start, string ziel)
		{
			try
			{
				int anzahl = -1;

				string wabenStart = getWabenNr(start);
				string wabenZiel = getWabenNr(ziel);

				List<string> wabenStartListe = new List<string>();
				List<string> wabenZielListe = new List<string>();

				// A stop can list several Waben separated by '/'; for example, "3/4" becomes the
				// candidates 3 and 4. A stop with no row contributes a single empty candidate.
				if(wabenStart.Contains("/"))
				{
					string[] wabenArray = wabenStart.Split('/');
					foreach(string wabe in wabenArray)
					{
						wabenStartListe.Add(wabe);
					}
				}
				else
				{
					wabenStartListe.Add(wabenStart);
				}

				if(wabenZiel.Contains("/"))
				{
					string[] wabenArray = wabenZiel.Split('/');
					foreach(string wabe in wabenArray)
					{
						wabenZielListe.Add(wabe);
					}
				}
				else
				{
					wabenZielListe.Add(wabenZiel);
				}

				foreach(string wabeStart in wabenStartListe)
				{
					foreach(string wabeZiel in wabenZielListe)
					{
						int count = getWabenCount(wabeStart, wabeZiel);
						// Keeps the smallest valid count: for pair results 4, -1, 2 the value goes
						// 4, stays 4, then 2. The method returns -1 only if every pair returns -1.
						if(anzahl == -1 || (count < anzahl && count != -1))
						{
							anzahl = count;
						}
					}
				}

				return anzahl;
			}
			catch(Exception e)
			{
				lastError = "Fehler in getAnzahlWaben: " + e.Message;
				return -1;
			}
		}

		private int getWabenCount(string startWabe, string zielWabe)
		{
			try
			{
				int anzahl = -1;

				// Direction matters: only rows with wabe1 equal to the start and wabe2 equal to
				// the destination match, and only the first one is read.
				List<Waben> lWaben = conn.Query<Waben>("SELECT * FROM Waben WHERE wabe1=? AND wabe2=?;", startWabe, zielWabe);
				if(lWaben.Count > 0)
				{
					string anzahlString = lWaben[0].waben;
					if(anzahlString.isInt())
					{
						anzahl = Convert.ToInt32(anzahlString);
					}
				}

				return anzahl;
			}
			catch(Exception e)
			{
				lastError = "Fehler in getWabenCount: " + e.Message;
				return -1;
			}
		}

		public string getTarifPreis(int Tarifzuordnung, int AnzahlWaben)
		{
			try
			{
				// Counts above 15 are priced as 15, so 20 becomes 15; a -1 from getAnzahlWaben is
				// passed through unchanged.
				if(AnzahlWaben > 15)
				{
					AnzahlWaben = 15;
				}
				string preis = "kein Preis";

				List<Preis> liste = conn.Query<Preis>("SELECT * FROM Tarifpreise WHERE tarifzuordnung=" + Tarifzuordnung.ToString() + " AND wabenanzahl=" + AnzahlWaben.ToString() + ";");
				if(liste.Count > 0)
				{
					// double.ToString follows the current culture, so the separator may be ',' or
					// '.'; the steps below turn 2.5 into "2,50 €" and 3 into "3,00 €".
					preis = liste[0].preis.ToString();
				}

				if(preis != "kein Preis")
				{
					if(!preis.Contains(",") && !preis.Contains("."))
					{
						preis = preis + ",00";
					}

					string[] trenn = null;
					if(preis.Contains(","))
					{
						trenn = preis.Split(',');
					}
					if(preis.Contains("."))
					{
						trenn = preis.Split('.');
					}

					string nach = string.Empty;
					if(trenn.Length > 1)
					{
						preis = trenn[0] + ",";
						nach = trenn[1];
						// Pads the fraction to two digits; a longer fraction is kept as is, so
						// 1.255 becomes "1,255 €".
						while(nach.Length < 2)
						{
							nach = nach + "0";
						}
						preis = preis + nach + " €";
					}
					else if(preis.Length > 0)
					{
						preis = preis + ",00 €";
					}
				}
				return preis;
			}
			catch(Exception e)
			{
				lastError = "Fehler in getTarifPreis: " + e.Message;
				return "kein Preis";
			}
		}

		public string getHaltestelleLiveId(string haltestellenName)
		{
			try
			{
				string id = string.Empty;
                List<HaltestellenNrLive> liste = conn.Query<HaltestellenNrLive>("SELECT haltestellennrlive FROM Haltestellen WHERE haltestellenname=?;", haltestellenName);
				if(liste.Count > 0)
				{
					id = liste[0].haltestellenNrLive;
				}

				return id;
			}
			catch(Exception e)
			{
				lastError = "Fehler in getHaltestelleLiveId: " + e.Message;
				return string.Empty;
			}
		}

		public string getLocalDbVersion()
		{
            // Has no try/catch, unlike the other lookups, so a failure in the dependency service
            // reaches the caller.
            return DependencyService.Get<IDbManagement>().getLocalDbVersion();
		}
	}
}
