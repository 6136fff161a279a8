using System;

namespace MILATIA.Base.Windows {
    /// <summary>
    /// Serializable, so keep member names and values stable once values have been stored.
    /// </summary>
    [Serializable]
    public enum EManagedImageType {
        Circle = 0,
        Square = 1
    }
}
