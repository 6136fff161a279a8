/*
 * Binds one key, with its modifier-key and state conditions, to a RichTextEditorAction by passing
 * every value to KeyActionMappingBase in the base's general types (Keys, Enum, long).
 */
using System;
using System.Windows.Forms;
using Framework.BaseApp.RTE;

namespace Infragistics.Win.EmbeddableEditors
{
    public class RichTextEditorKeyActionMapping : KeyActionMappingBase
    {
        public RichTextEditorKeyActionMapping(
            Keys keyCode,
            RichTextEditorAction actionCode,
            RichTextEditorStates stateDisallowed,
            RichTextEditorStates stateRequired,
            SpecialKeys specialKeysDisallowed,
            SpecialKeys specialKeysRequired)
            : base((Keys)keyCode, (Enum)actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
        {
        }

        /// <summary>
        /// Reads and writes the same value as the base ActionCode, cast between Enum and
        /// RichTextEditorAction.
        /// </summary>
        public RichTextEditorAction ActionCode
        {
            get { return (RichTextEditorAction)base.ActionCode; }
            set { base.ActionCode = (Enum)value; }
        }	  
    }
}
