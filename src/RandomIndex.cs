/*
 * Shares one clock-seeded Random; getRandom returns a value from start up to end, excluding end.
 */
using System;

public class RandomIndex {

    private static long tick = DateTime.Now.Ticks;
    private static Random ran = new Random(((int)(tick & 0xffffffffL)) | ((int)(tick >> 32)));
    private static int index = 0;

    public static int getRandom(int start, int end)
    {
        index = ran.Next(start, end);
        return index;
    }
    
}
