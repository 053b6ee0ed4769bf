/*
 * Fills the connected region under a hit point with a new colour using a scanline flood fill. Each
 * horizontal run of pixels matching the sampled colour is replaced, and then matching pixels
 * directly above and below that run are queued. Black pixels are never replaced, so they act as
 * walls. All work is done on the array from GetPixels32, which is written back once at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class FloodFiller
{
    /// <summary>
    /// Set on every call before the early return, so it holds the colour of the last hit pixel even
    /// when nothing was filled.
    /// </summary>
    public static Color lastTargetColor;

    //slowly floodfills into corners if block is diagonal
    //a bit overdraws pixels
    public static void RevisedQueueFloodFill(Texture2D targetTex, int hitX, int hitY, Color replaceColor, bool dontPush)
    {
        Color32[] pixels = targetTex.GetPixels32();
        int width = targetTex.width;
        int height = targetTex.height;

        Color targetColor = pixels[hitX + hitY * width];
        
        lastTargetColor = targetColor;

        if (targetColor == (Color32)replaceColor)            //no fill to be done!
            return;

        Queue<Point> q = new Queue<Point>();
        q.Enqueue(new Point(hitX, hitY));

        while (q.Count > 0)
        {
            Point p = q.Dequeue();

            // A point can be queued more than once, or filled by an earlier run, so it is checked
            // again here. This is also where queued black neighbours are dropped.
            if (pixels[p.x + p.y * width] == targetColor && pixels[p.x + p.y * width] != Color.black)
            {
                Point w = p, e = p;
                while (w.x >= 0 && pixels[w.x + w.y * width] == targetColor && pixels[w.x + w.y * width] != Color.black) //move west
                {
                    pixels[w.x + w.y * width] = replaceColor;
                    w.x--;
                }
                // The loop stops one past the run, so one is added back. For example, a run from
                // x=2 to x=8 started at x=5 leaves w.x=1, which gives westX=2, and later eastX=8.
                int westX = w.x + 1;

                w = p;  //reset
                w.x++;
                while (w.x < width && pixels[w.x + w.y * width] == targetColor && pixels[w.x + w.y * width] != Color.black)  //move east
                {
                    pixels[w.x + w.y * width] = replaceColor;
                    w.x++;
                }
                int eastX = w.x - 1;

                w = p;
                w.y++;
                e = p;
                e.y--;

                // Each pixel of the filled run is tested one row up and one row down. The y checks
                // keep the top and bottom rows from reading outside the array.
                for (int x = westX; x <= eastX; x++)
                {
                    w.x = (short)x;
                    e.x = (short)x;
                    if (w.y < height && pixels[w.x + w.y * width] == targetColor) // north
                    {
                        q.Enqueue(w);
                    }
                    if (e.y >= 0 && pixels[e.x + e.y * width] == targetColor) // south
                    {
                        q.Enqueue(e);
                    }
                }
            }
        }

        targetTex.SetPixels32(pixels);
    }

    /// <summary>
    /// Pixel coordinate stored as two shorts; the int constructor narrows its arguments.
    /// </summary>
    public struct Point
    {
        public Point(short aX, short aY)
        {
            x = aX;
            y = aY;
        }

        public Point(int aX, int aY) : this((short)aX, (short)aY) { }

        public short x, y;
    }
}
