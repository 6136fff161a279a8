/*
 * Two-value enum in which False is zero and True is one.
 */
namespace MILATIA.Data {
    public enum EManageConnection {
        False = 0,
        True = 1
    }
}
