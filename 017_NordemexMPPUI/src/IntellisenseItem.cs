#region Usings
using System;
#endregion

namespace Nordemex.MPP.UI
{
    #region Intellisense Item
    /// <summary>
    /// Immutable suggestion entry: all properties are set only by a constructor, so an item cannot
    /// change after it is put in a list.
    /// </summary>
    public class IntellisenseItem
    {
        public string AutoCompletePostText { get; private set; }
        public string AutoCompletePreText { get; private set; }
        public string Description { get; private set; }
        public int ImageIndex { get; private set; }
        /// <summary>
        /// Carries any caller object for the suggestion; never read by this class.
        /// </summary>
        public object Tag { get; private set; }
        public string Text { get; private set; }

        /// <summary>
        /// Full Constructor
        /// </summary>
        /// <param name="text">The text for the item.</param>
        /// <param name="imageIndex">The image to use.</param>
        /// <param name="description">The description to show in the additional description pane.</param>
        /// <param name="autoCompletePreText">The base text to show in the IntelliPrompt Pop-up.</param>
        /// <param name="autoCompletePostText">The text after the user has typed in the precursor.</param>
        public IntellisenseItem(string text, int imageIndex, string description, string autoCompletePreText, string autoCompletePostText, object tag)
        {
            this.Text = text;
            this.ImageIndex = imageIndex;
            this.Description = description;
            this.AutoCompletePreText = autoCompletePreText;
            this.AutoCompletePostText = autoCompletePostText;
            this.Tag = tag;
        }

        /// <summary>
        /// Partial constructor for simple items.
        /// </summary>
        public IntellisenseItem(string text, int imageIndex)
        {
            this.Text = text;
            this.ImageIndex = imageIndex;
            this.Description = String.Empty;
            // Pre text falls back to the display text, so a simple item completes to exactly what
            // is shown in the list.
            this.AutoCompletePreText = this.Text;
            this.AutoCompletePostText = String.Empty;
            // Simple items carry no attached object; code reading Tag must accept null here.
            Tag = null;
        }

    } 
    #endregion
}
