/*
 * Wraps XtraMessageBox with fixed captions and icons for error, information and question prompts,
 * and the two question helpers hand the user's choice back to the caller.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 消息提示
    /// </summary>
    public static class MessageHelper
    {
        public static void ShowError(string message)
        {
            XtraMessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowHit(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Offers OK and Cancel, so callers compare the result with DialogResult.OK.
        /// </summary>
        public static DialogResult ShowQuestion(string message)
        {
            return XtraMessageBox.Show(message, "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Offers Yes and No, so callers compare the result with DialogResult.Yes.
        /// </summary>
        public static DialogResult ShowQuestionYesNo(string message)
        {
            return XtraMessageBox.Show(message, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
