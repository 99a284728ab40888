using System.Windows.Forms;
using DrasaBex.Aquarius.Library.Languages;

namespace DrasaBex.Aquarius.Library.Controls
{
    public enum PushBtnStyle
    {
        Normal
    }

    public enum IconImage
    {
        UndefinedIcon
    }

    /// <summary>
    ///   Button of the dialogs: its text is a text id; TextIndent is the left margin of the text.
    /// </summary>
    public class PushButton : Button
    {
        public PushBtnStyle ButtonAppearance { get; set; }

        public IconImage IconImage { get; set; }

        public string TooltipID { get; set; }

        public int TextIndent
        {
            get { return Padding.Left; }
            set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = TextFinder.FindText(value); }
        }
    }
}
