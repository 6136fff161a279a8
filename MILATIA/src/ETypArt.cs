using System;

namespace MILATIA
{
    /// <summary>
    /// Kind of a vehicle type (PKW, KOMBI, LKW, MOTORRAD), as the vehicle, search-tree and repair-time templates keep it.
    /// </summary>
    [Serializable]
    public enum ETypArt
    {
        PKW, KOMBI, LKW, MOTORRAD
    }
}
