/*
 * Shows Information, Warning and Error message boxes, each in an OK form and in a Yes/No form that
 * returns the button chosen. Overloads that take a Form run MessageBox.Show through
 * Control.Invoke, so the box appears on that form's UI thread whichever thread calls; they then
 * pump messages with Application.DoEvents until the box has closed. Overloads without a Form show
 * the box directly on the calling thread, with no owner. A null title falls back to the severity
 * word.
 */
using System.Windows.Forms;

namespace Cal6320WinApp.Utility
{
    public class SysDialog
    {
        #region From Form

        /// <summary>
        /// Each two-argument overload passes a null title, which selects the default caption.
        /// </summary>
        public static void Info(Form wnd, string message)
        {
            Info(wnd, message, null);
        }

        /// <summary>
        /// Control.Invoke waits for the delegate, so the caller is held until the user closes the
        /// box; wnd needs a created window handle, or Invoke throws.
        /// </summary>
        public static void Info(Form wnd, string message, string title)
        {
            var done = false;
            wnd.Invoke(new MethodInvoker(delegate{
                MessageBox.Show(message,title ?? "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                done = true;
            }));
            while(!done) Application.DoEvents();
        }

        public static void Warn(Form wnd, string message)
        {
            Warn(wnd, message, null);
        }

        public static void Warn(Form wnd, string message, string title)
        {
            var done = false;
            wnd.Invoke(new MethodInvoker(delegate{
                MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                done = true;
            }));
            while(!done) Application.DoEvents();
        }

        public static void Error(Form wnd, string message)
        {
            Error(wnd, message, null);
        }

        /// <summary>
        /// Same flow as Info; only the default caption and icon differ.
        /// </summary>
        public static void Error(Form wnd, string message, string title)
        {
            var done = false;
            wnd.Invoke(new MethodInvoker(delegate{
                MessageBox.Show(message, title ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                done = true;
            }));
            while(!done) Application.DoEvents();
        }

        public static DialogResult InfoYesNo(Form wnd, string message)
        {
            return InfoYesNo(wnd, message, null);
        }

        /// <summary>
        /// done starts at None and a Yes/No box returns only Yes or No, so the loop ends holding
        /// the user's choice, which is returned.
        /// </summary>
        public static DialogResult InfoYesNo(Form wnd, string message, string title)
        {
            var done = DialogResult.None;
            wnd.Invoke(new MethodInvoker(delegate {
                done = MessageBox.Show(message, title ?? "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }));
            while (done == DialogResult.None) Application.DoEvents();
            return done;
        }

        public static DialogResult WarnYesNo(Form wnd, string message)
        {
            return WarnYesNo(wnd, message, null);
        }

        public static DialogResult WarnYesNo(Form wnd, string message, string title)
        {
            var done = DialogResult.None;
            wnd.Invoke(new MethodInvoker(delegate {
                done = MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }));
            while (done == DialogResult.None) Application.DoEvents();
            return done;
        }

        public static DialogResult ErrorYesNo(Form wnd, string message)
        {
            return ErrorYesNo(wnd, message, null);
        }

        /// <summary>
        /// Same flow as InfoYesNo; only the default caption and icon differ.
        /// </summary>
        public static DialogResult ErrorYesNo(Form wnd, string message, string title)
        {
            var done = DialogResult.None;
            wnd.Invoke(new MethodInvoker(delegate {
                done = MessageBox.Show(message, title ?? "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            }));
            while (done == DialogResult.None) Application.DoEvents();
            return done;
        }
        #endregion

        #region Without Form

        /// <summary>
        /// Nothing is marshalled: the box blocks whichever thread calls and has no owner form.
        /// </summary>
        public static void Info(string message)
        {
            Info(message, null);
        }

        public static void Info(string message, string title)
        {
            // MessageBoxIcon.Asterisk has the same value as Information, so this shows the same
            // icon as the Form overload.
            MessageBox.Show(message, title ?? "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void Warn(string message)
        {
            Warn(message, null);
        }

        public static void Warn(string message, string title)
        {
            MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Error(string message)
        {
            Error(message, null);
        }

        public static void Error(string message, string title)
        {
            MessageBox.Show(message, title ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult InfoYesNo(string message)
        {
            return InfoYesNo(message, null);
        }

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No, since a Yes/No box offers no Cancel button.
        /// </summary>
        public static DialogResult InfoYesNo(string message, string title)
        {
            return MessageBox.Show(message, title ?? "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        public static DialogResult WarnYesNo(string message)
        {
            return WarnYesNo(message, null);
        }

        public static DialogResult WarnYesNo(string message, string title)
        {
            return MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        public static DialogResult ErrorYesNo(string message)
        {
            return ErrorYesNo(message, null);
        }

        public static DialogResult ErrorYesNo(string message, string title)
        {
            return MessageBox.Show(message, title ?? "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }
        #endregion
    }
}
