#region Using directives

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using System;
using System.Drawing;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.EmbeddableEditors
{
	#region RichTextEditAreaUIElement Class

	/// <summary>
	/// The UIElement for the RichTextEditor control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="RichTextEditAreaUIElement"/> is an element of the UIElement hierarchy that represents the display area of the <see cref="RichTextEditor"/> control.  It renders the text area of the RichTextEditor while it is not in edit mode.</p>
	/// </remarks>
	public class RichTextEditAreaUIElement : UIElement
	{
		#region Private Vars

		/// <summary>
		/// The owning embeddable element provides the editor, owner and owner context used for
		/// drawing and for mouse handling.
		/// </summary>
		private RichTextEditorEmbeddableUIElement richTextEditorEmbeddableUIElement;

		#endregion
		
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="RichTextEditAreaUIElement"/>.
		/// </summary>
		public RichTextEditAreaUIElement(RichTextEditorEmbeddableUIElement richTextEditorEmbeddableUIElement) 
		{
			this.Initialize(richTextEditorEmbeddableUIElement);
		}

        public void Initialize(RichTextEditorEmbeddableUIElement richTextEditorEmbeddableUIElement)
        {
            this.richTextEditorEmbeddableUIElement = richTextEditorEmbeddableUIElement;
           
        }

		#endregion

        #region OnMouseDown

        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Mouse-down is handed to the owning embeddable element, and the capture reference is
            // passed through unchanged.
            return this.richTextEditorEmbeddableUIElement.InternalOnMouseDown(e, adjustableArea,ref captureMouseForElement);
        }

        #endregion

        #region DrawForeground

		/// <summary>
		/// Draws the foreground of the object.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			RichTextEditorEmbeddableUIElement uIEle = this.richTextEditorEmbeddableUIElement;

			// Only the display outside edit mode is painted here, as the class remarks say.
			if (uIEle.IsInEditMode)
				return;
			
			Rectangle rect = this.RectInsideBorders;
            Rectangle clipRect = this.ClipRect;

            EmbeddableRichTextBox rtfRenderer = uIEle.RichTextEditor.RichTextBoxRenderer;

            EmbeddableRichTextBox rtfEditor = uIEle.RichTextEditor.RichTextBoxEditor;

			// The shared renderer box copies the size, font and colors from the editor so the
			// static rendering matches the editing appearance.
			rtfRenderer.Size = new Size(rect.Width, rect.Height); 
			rtfRenderer.Font = rtfEditor.Font;
			rtfRenderer.BackColor = rtfEditor.BackColor;
			rtfRenderer.ForeColor = rtfEditor.ForeColor;
			object val = uIEle.Owner.GetValue(uIEle.OwnerContext);

			// Null and DBNull both count as no value.
			if (val != null && val != DBNull.Value)
			{
                string sValue = val as string;
                // Text that is not valid RTF is shown as plain text instead of being assigned to
                // Rtf.
                if (rtfRenderer.IsValidRTF(sValue))
                {
                    rtfRenderer.Rtf = val as string;
                }
                else
                {
                    rtfRenderer.Text = val as string;
                }
			}
			else
			{
				// With no value, a nullable owner shows its null text.
				// Otherwise the renderer text is cleared.
				if (uIEle.Owner.IsNullable(uIEle.OwnerContext))
				{
					string nullText = string.Empty;
					if (uIEle.Owner.GetNullText(uIEle.OwnerContext, out nullText))
						rtfRenderer.Text = nullText;
					else
						rtfRenderer.Text = string.Empty;
				}
				else
					rtfRenderer.Text = string.Empty;
			}
				
			// Major runtime version 1 paints through the renderer's own background routine. Later
			// runtimes fill the rectangle with the back color, because DrawBackColor paints
			// nothing.
			if (Environment.Version.Major==1)
				rtfRenderer.InternalInvokePaintBackground(drawParams.Graphics, rect);
			else
			{
				using(SolidBrush backBrush = new SolidBrush(rtfRenderer.BackColor))
					drawParams.Graphics.FillRectangle(backBrush, rect);
			}

			RichTextBoxRenderer renderer = new RichTextBoxRenderer(rtfRenderer);
            // The render area starts one pixel in from the left edge. For example, a rect at X=10
            // with width 100 renders at X=11 with width 99.
            rect.X += 1;
            rect.Width -= 1;
			renderer.Render(drawParams.Graphics, rect);
		}

		/// <summary>
		/// Draws the back color.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		#endregion
	}
	        #endregion
} // namespace Infragistics.Win.EmbeddableEditors
