/*
 * Three form types, Normal, Fixed and PopUp; Normal is the default.
 */
using UnityEngine;

namespace ZaldeVex.UIFormawork
{
    public enum UIFormType
    {
        Normal,
        Fixed,
        PopUp
    }
}
