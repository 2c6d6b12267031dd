using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cal6320WinApp
{
    /// <summary>
    /// The colours of a button: its background, its text and its border.
    /// </summary>
    public class ButtonColor
    {
        public ButtonColor(Color back, Color fore, Color border)
        {
            Back = back;
            Fore = fore;
            Border = border;
        }

        public Color Back { get; private set; }
        public Color Fore { get; private set; }
        public Color Border { get; private set; }
    }

    /// <summary>
    /// The colour states of a unit's program button (background, text, border), and their painter.
    /// </summary>
    public static class SpecialButtons
    {
        public static Tuple<Color, Color, Color>[] progButtonStates = {
            Tuple.Create(SystemColors.Control, SystemColors.ControlText, SystemColors.ControlDark),
            Tuple.Create(Color.SeaGreen, Color.White, Color.DarkGreen),
            Tuple.Create(Color.Firebrick, Color.White, Color.DarkRed),
            Tuple.Create(Color.DarkOrange, Color.Black, Color.Chocolate),
        };

        public static void SetButtonColor(Button button, int colorIndex, ButtonColor color)
        {
            button.Tag = colorIndex;
            button.BackColor = color.Back;
            button.ForeColor = color.Fore;
            button.FlatAppearance.BorderColor = color.Border;
        }
    }

    /// <summary>
    /// Helpers for the program's editable combo boxes.
    /// </summary>
    public static class ControlTools
    {
        /// <summary>
        /// Once minChars are typed, completes the text to the first item that starts with it and
        /// selects the completed part.
        /// </summary>
        public static void ComboBoxAutoComplete(object sender, EventArgs e, int minChars)
        {
            ComboBox cb = (ComboBox)sender;
            string typed = cb.Text;
            if (typed.Length < minChars || cb.FindStringExact(typed) >= 0)
                return;
            int index = cb.FindString(typed);
            if (index >= 0)
            {
                cb.SelectedIndex = index;
                cb.Select(typed.Length, cb.Text.Length - typed.Length);
            }
        }

        /// <summary>
        /// Leaves only an item's text in the box: what matches no item becomes the first item that
        /// starts with it, or the first item.
        /// </summary>
        public static void ComboBoxValidate(ComboBox cb)
        {
            if (cb.Items.Count == 0 || cb.FindStringExact(cb.Text) >= 0)
                return;
            cb.SelectedIndex = Math.Max(cb.FindString(cb.Text), 0);
        }
    }
}
