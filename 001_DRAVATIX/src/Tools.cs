/*
 * Static string helpers. One replaces "<br>" markers with newlines, and two test a string by
 * attempting a conversion and reporting whether it threw.
 */
using System;
using SQLite;

namespace DRAVATIX
{
  public static class Tools
  {

      public static string FormatResourceString(string originalString)
      {
          return originalString.Replace("<br>", "\n");
      }
// Checkt ob der String ein Datum ist
      public static bool isDateTime(string wert)
      {


          try
          {
              // Parses with the current culture; a null string converts without throwing and so
              // counts as a date.
              Convert.ToDateTime(wert);


              return true;

          }
          catch (Exception)
          {

              return false;
          }
      }


        // Checkt of der String eine Integerzahl ist
      public static bool isInt(this string wert)
      {


          try
          {
              // Example: "42" gives true, while "4.2" or "3000000000" throw and give false; null
              // gives true.
              Convert.ToInt32(wert);


              return true;

          }
          catch (Exception)
          {
              return false;
          }
      }
  }
}
