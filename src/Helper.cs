/*
 * Formats seconds as minutes:seconds plus hundredths, so 75.25 becomes "1:15.25".
 */
using UnityEngine;

public static class Helper {

    public static string SecondsToTime(float seconds)
    {
        var sec = (int)seconds % 60;

        var minutes = (int)seconds / 60;

        var fraction = seconds - (int)seconds;

        return string.Format("{0:0}:{1:00}{2:.00}", minutes, sec, fraction);
    }
}
