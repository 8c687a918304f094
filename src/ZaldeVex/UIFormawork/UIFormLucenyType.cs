/*
 * Lists four form kinds, Lucency through Pentrate, valued zero to three.
 */
using UnityEngine;

namespace ZaldeVex.UIFormawork
{
    public enum UIFormLucenyType
    {
        Lucency,
        Translucence,
        ImPenetrable,
        Pentrate
    }
}
