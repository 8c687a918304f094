/*
 * An Image subclass with an alpha property that reads or replaces only the colour's alpha, keeping
 * red, green and blue unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Images : Image
{
    float mAlpha;
    Color c;

    public float alpha
    {
        get
        {
            c = base.GetComponent<Images>().color;
            return c.a;
        }
        set
        {
            mAlpha = value;
            c = base.GetComponent<Images>().color;
            base.GetComponent<Images>().color = new Color(c.r, c.g, c.b, mAlpha);
        }
    }

}
