using System.Drawing;
using DrasaBex.Aquarius.Library.Languages;

namespace DrasaBex.Aquarius.Library.Controls
{
    public enum LabelAppearance
    {
        Header1
    }

    /// <summary>
    ///   Label of the dialogs: its text is a text id; a Header1 label is bold and white.
    /// </summary>
    public class Label : System.Windows.Forms.Label
    {
        private LabelAppearance labelStyle;

        public LabelAppearance LabelStyle
        {
            get { return labelStyle; }
            set
            {
                labelStyle = value;
                Font = new Font(Font, FontStyle.Bold);
                ForeColor = Color.White;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = TextFinder.FindText(value); }
        }
    }
}
