/*
 * Holds the key-to-action table for the rich text editor. LoadDefaultMappings fills it with two
 * shortcuts, the typed indexer and CopyTo expose entries as RichTextEditorKeyActionMapping, and
 * CreateActionStateMappingsCollection gives the base the states each action needs. The two default
 * key mappings and the two action-state entries name the same actions and the same required state,
 * so a change to one list should be matched in the other.
 */
using System;
using System.ComponentModel.Design;
using Infragistics.Win.EmbeddableEditors;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using Framework.BaseApp.RTE;

namespace Infragistics.Win.EmbeddableEditors
{
    public class RichTextEditorKeyActionMappings : KeyActionMappingsBase
    {
        public RichTextEditorKeyActionMappings() : base(5)
        {
        }
        /// <summary>
        /// Builds Ctrl+O for the open dialog and Ctrl+S for the save dialog; each fires only in
        /// edit mode and not while Alt or Shift is also held. Entries are added in array order.
        /// </summary>
        public override void LoadDefaultMappings()
        {
            RichTextEditorKeyActionMapping[] defaultMappingsTyped = new RichTextEditorKeyActionMapping[]
            {
                new RichTextEditorKeyActionMapping(
                    Keys.O,
                    RichTextEditorAction.OpenFileThroughDialog,
                    (RichTextEditorStates)0,
                    RichTextEditorStates.InEditMode,
                    SpecialKeys.AltShift,
                    SpecialKeys.Ctrl),
                new RichTextEditorKeyActionMapping(
                    Keys.S,
                    RichTextEditorAction.SaveFileThroughDialog,
                    (RichTextEditorStates)0,
                    RichTextEditorStates.InEditMode,
                    SpecialKeys.AltShift,
                    SpecialKeys.Ctrl),                   
            };

            for (int i = 0; i < defaultMappingsTyped.Length; i++)
            {
                this.Add(defaultMappingsTyped[i]);
            }
        }
        /// <summary>
        /// Both accessors run VerifyMappingsAreLoaded before touching the list; the getter casts,
        /// so an entry of another mapping type would throw InvalidCastException.
        /// </summary>
        public RichTextEditorKeyActionMapping this[int index]
        {
            get
            {
                this.VerifyMappingsAreLoaded();
                return (RichTextEditorKeyActionMapping)base.GetItem(index);
            }
            set
            {
                this.VerifyMappingsAreLoaded();
                base.List[index] = value;
            }
        }
        public void CopyTo(RichTextEditorKeyActionMapping[] array, int index)
        {
            base.CopyTo(array, index);
        }
        protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // Both file actions disallow no state and require RichTextEditorStates.InEditMode.
            return new KeyActionMappingsBase.ActionStateMappingsCollection(
                new KeyActionMappingsBase.ActionStateMapping[] {
					new KeyActionMappingsBase.ActionStateMapping(RichTextEditorAction.OpenFileThroughDialog, 0L, (long)RichTextEditorStates.InEditMode),
					new KeyActionMappingsBase.ActionStateMapping(RichTextEditorAction.SaveFileThroughDialog, 0L, (long)RichTextEditorStates.InEditMode),
                });
        }
    }
}
