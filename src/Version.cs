/*
 * Serializable holder for a single version string, stored in VERSION.
 */
using System;
[System.Serializable]
public class Version
    {
        public string VERSION { get; set; }
    }
