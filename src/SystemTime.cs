using UnityEngine;
using System;

public static class SystemTime
{
    /// <summary>
    /// Set when the class is first used, which is the start point for timeSinceLaunch.
    /// </summary>
    static private double _timeAtLaunch = time; // time when app was launched 

	public static double time
    {
        get{long dtTicks = System.DateTime.Now.Ticks;     
            // Ticks are 100 ns each, so 25,000,000 ticks becomes 2.5 seconds.
            double dtSeconds = ( dtTicks ) * 0.0000001;     
            return dtSeconds;}
    }

    // time since app was launched
	public static double timeSinceLaunch  { get { return SystemTime.time - _timeAtLaunch; } }
}
