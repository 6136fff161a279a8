/*
 * Declares two configuration enums: a mode with twelve named values numbered 0 to 11, and a
 * three-value type.
 */
namespace MILATIA.Configuration {
    public enum EConfigMode {
        Write = 0,
        Read = 1,
        ReadWrite = 2,
        Out = 3,
        AdditiveWithDynamicItems = 4,
        Simple = 5,
        Template = 6,
        Get = 7,
        Configured = 8,
        Advanced = 9,
        Create = 10,
        In = 11
    }

    public enum EConfigType {
        Text = 0,
        Zahl = 1,
        Farbe = 2
    }
}
