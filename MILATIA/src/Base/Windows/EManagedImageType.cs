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

    /// <summary>
    /// A position (hotspot) on an image, kept per number in the image templates.
    /// </summary>
    [Serializable]
    public class ManagedImagePosition {
    }
}
