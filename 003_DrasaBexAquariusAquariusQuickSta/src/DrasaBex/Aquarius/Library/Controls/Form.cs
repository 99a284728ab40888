/*
 * A WinForms dialog base whose Text setter passes each value through TextFinder.FindText, so
 * assigning "IDT_StartAQi" stores and reads back "Start AQi".
 */
using System.Drawing;
using System.Windows.Forms;
using DrasaBex.Aquarius.Library.Languages;

namespace DrasaBex.Aquarius.Library.Controls
{
    /// <summary>
    ///   The program's dialog form: its title is a text id, shown through TextFinder.
    /// </summary>
    public class Form : System.Windows.Forms.Form
    {
        public enum StartPositionOfForm
        {
            CenterOnScreen
        }

        public new StartPositionOfForm StartPosition
        {
            get { return StartPositionOfForm.CenterOnScreen; }
            // The value is ignored: any assignment sets CenterScreen, and the getter always
            // answers CenterOnScreen.
            set { base.StartPosition = FormStartPosition.CenterScreen; }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = TextFinder.FindText(value); }
        }

        public void SetBackColor(Color color)
        {
            BackColor = color;
        }
    }
}
