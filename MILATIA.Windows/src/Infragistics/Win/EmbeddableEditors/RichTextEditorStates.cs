namespace Infragistics.Win.EmbeddableEditors
{
    using System;
    
    /// <summary>
    /// Enumeration of the conditions of the text within the <see cref="Infragistics.Win.UltraWinEditors.UltraRichTextEditor"/>.
    /// </summary>
    [Flags]
    public enum RichTextEditorStates
    {
        /// <summary>
        /// The rich text editor is in an edit mode.
        /// </summary>
        InEditMode = 0x0001,
    }
}
