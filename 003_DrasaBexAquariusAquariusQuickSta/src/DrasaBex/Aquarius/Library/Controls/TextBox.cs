namespace DrasaBex.Aquarius.Library.Controls
{
    /// <summary>
    ///   Text box of the dialogs; MaxCharacters -1 means no limit of its own.
    /// </summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
        public enum TextBoxAppearance
        {
            Normal
        }

        public TextBoxAppearance TextBoxStyle { get; set; }

        public int MaxCharacters
        {
            get { return MaxLength; }
            set { MaxLength = value < 0 ? 32767 : value; }
        }
    }
}
