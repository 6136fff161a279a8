/*
 * Serializable enum naming the image shapes circle and square, numbered from 0.
 */
using System;

namespace MILATIA.Base.Web
{
    [Serializable]
    public enum EManagedImageType
    {
        Circle = 0,
        Square = 1
    }
}
