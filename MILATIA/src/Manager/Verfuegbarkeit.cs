/*
 * Three availability values, Netzwerk, Lokal and Nichts, numbered 0 to 2.
 */
namespace MILATIA.Manager {
    public enum Verfügbarkeit {
        Netzwerk = 0,
        Lokal = 1,
        Nichts = 2
    }
}
