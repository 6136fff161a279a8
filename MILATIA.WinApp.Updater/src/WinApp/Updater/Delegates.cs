using System;

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;



namespace MILATIA.WinApp.Updater
{
    #region Delegates

    /// <summary>
    /// Delegate für kreuzt-threaded anzeigen der MessageBox
    /// </summary>
    /// <param name="TextID">Text für Message</param>
    /// <param name="CaptionID">Überschrift</param>
    /// <param name="MB">Buttons</param>
    /// <param name="Icon">Icons</param>
    public delegate DialogResult MessageBoxDelegate(int TextID,int CaptionID, MessageBoxButtons MB, MessageBoxIcon Icon);

    /// <summary>
    /// Delegate für kreuzt-threaded Setzen des Spaltenimages
    /// </summary>
    /// <param name="RowIdx"></param>
    /// <param name="BildIdx"></param>
    public delegate void UpdateImageOfRowDelegate(string AppPath,int RowIdx, int BildIdx);

    /// <summary>
    /// Delegate für kreuzt-threaded Setzen des Standtextes für Process
    /// </summary>
    /// <param name="text"></param>
    public delegate void UpdateTextDelegate(string text);
    /// <summary>
    /// Delegate für kreuzt-threaded Setzen der Standart Nachricht anhand der übergebene TextID 
    /// </summary>
    /// <param name="textID"></param>
    public delegate void UpdateTextIDDelegate(int textID);

    /// <summary>
    /// Delegate für kreuzt-threaded Setzen der Hintergrundfarbe des Spalte
    /// </summary>
    /// <param name="RowIdx"></param>
    /// <param name="color"></param>
    public delegate void UpdateColorOfRowDelegate(string AppPath, int RowIdx, Color color);

    /// <summary>
    /// Delegate für kreuzt-threaded Daten an Gemo übergeben
    /// </summary>
    /// <param name="AppPath"></param>
    /// <param name="DS"></param>
    public delegate void SetDataSGridDelegate(string AppPath, UltraDataSource DS);

    /// <summary>
    /// Delegate für kreuzt-threaded Wert der Zelle aufgrund des Zellnamen und Zeilen-Id ändern
    /// </summary>
    /// <param name="RowIdx"></param>
    /// <param name="CellKey"></param>
    /// <param name="Value"></param>
    public delegate void UpdateCellValueOfRowDelegate(int RowIdx, string CellKey, string Value);

    /// <summary>
    /// Delegate für kreuzt-threaded Größe des MesageFormulars verändern
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public delegate void ChangeSizeDelegate(int width,int height);
    /// <summary>
    /// Delegate für kreuzt-threaded Buttons-Image des MesageFormulars ändern
    /// </summary>
    /// <param name="idx"></param>
    public delegate void ChangeButtonImageIndexDelegate(int idx);

    /// <summary>
    /// Delegate für kreuzt-threaded Progressbar Wert hochstellen
    /// </summary>
    public delegate void PerformStepdelegate();
    /// <summary>
    /// Delegate für kreuzt-threaded Progressbar Wert stellen
    /// </summary>
    /// <param name="percent"></param>
    public delegate void SetStepDelegate(int percent);

    /// <summary>
    /// Delegate  für kreuzt-threaded zu Datengrid von Gemo Items hinzufügen
    /// </summary>
    /// <param name="oItem"></param>
    public delegate void AddItemDelegate(Object oItem);

    /// <summary>
    /// Delegate  für kreuzt-threaded Files Download Fortschritt
    /// </summary>
    /// <param name="e"></param>
    public delegate void FileProgressChangedDelegate(Object o, FileProgressEventArgs e);
    #endregion
}
