/*
 * Helpers that switch the wait cursor on and off for the application and pick an owner window for
 * dialogs.
 */
using System.Windows.Forms;

namespace PDFSuperToolkit
{
    public static class UIUtil
    {
        public static void ToggleWaitCursor(bool blnWait)
        {
            Application.UseWaitCursor = blnWait;
            // UseWaitCursor covers all open forms, while Cursor.Current changes the cursor at
            // once, before the next message loop pass.
            Cursor.Current = blnWait ? Cursors.WaitCursor : Cursors.Default;
        }

        public static IWin32Window GetDialogOwner(bool blnActiveForm)
        {
            // Null when no form of this application is active or the caller is on a different
            // thread from that form, so the dialog opens without an owner.
            return blnActiveForm && Form.ActiveForm != null && !Form.ActiveForm.InvokeRequired ? Form.ActiveForm : null;
        }
    }
}
