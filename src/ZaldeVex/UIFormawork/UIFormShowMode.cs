/*
 * Three show modes, Normal, ReverseChange and HideOther; Normal is the default.
 */
using UnityEngine;

namespace ZaldeVex.UIFormawork
{
    public enum UIFormShowMode
    {
        Normal,
        ReverseChange,
        HideOther
    }
}
