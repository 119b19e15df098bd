/*
 * Reports whether today's local date falls between 10 and 26 December inclusive. RescueeFactory
 * uses it to choose holiday rescuees.
 */
using UnityEngine;

public static class SEASONAL
{
    public static bool IsChristmas()
    {
        // DateTime.Now uses local time, so the window follows the device's clock and time zone.
        System.DateTime dt=System.DateTime.Now;
        int month=dt.Month;
        int day=dt.Day;
        if(month==12)
        {
            //december 10 through december 26
            if(day>=10)
            {
                if(day<=26)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
