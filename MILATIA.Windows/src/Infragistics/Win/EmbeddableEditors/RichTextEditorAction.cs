namespace Infragistics.Win.EmbeddableEditors
{
    using System;
    using System.Windows.Forms;

    #region RichTextEditorAction Enum

    /// <summary>
    /// Enumeration used to specify types of additional embeddable editor actions.
    /// </summary>
    /// <seealso cref="EmbeddableEditorBase.PerformAction(UltraEditorAction)"/>
    public enum RichTextEditorAction
    {
        /// <summary>
        /// Opens the dialog used to select/open the file to be loaded into the editor.
        /// </summary>
        OpenFileThroughDialog,

        /// <summary>
        /// Opens the dialog used to select the file into which the contents should be saved.
        /// </summary>
        SaveFileThroughDialog,
    }
    #endregion //RichTextEditorAction Enum
}
