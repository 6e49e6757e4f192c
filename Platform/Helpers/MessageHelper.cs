using System;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.Assembly;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Logging;

namespace Com.Torsatra.ServiceManager.Helpers
{
    /// <summary>
    /// Logs to the main log and asks or tells the user through message boxes.
    /// </summary>
    public static class MessageHelper
    {
        private const string Caption = "Service Manager";

        private static Log MainLog
        {
            get { return Logger.Instance.GetLog(AppConstants.LogName_Main); }
        }

        public static void LogGUITrace(string message)
        {
            MainLog.info(message);
        }

        public static void LogGUIError(Exception e)
        {
            MainLog.error(e.Message, e);
        }

        public static void LogGUIError(string message, Exception e)
        {
            MainLog.error(message, e);
        }

        public static void LogError(string message, Exception e)
        {
            MainLog.error(message, e);
        }

        /// <summary>
        /// Logs the error and shows its messages (inner ones included) at once.
        /// </summary>
        public static void ProcessError(Exception e)
        {
            MainLog.error(e.Message, e);
            ShowErrorMessage(GetMessages(e));
        }

        /// <summary>
        /// Logs the error and leaves showing it to the UI thread.
        /// </summary>
        public static void ProcessErrorAsync(Exception e)
        {
            MainLog.error(e.Message, e);
            MainManager.Invoke(() => ShowErrorMessage(GetMessages(e)));
        }

        public static DialogResult ShowErrorMessage(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowQuestionMessage(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowQuestionMessageYesNo(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private static string GetMessages(Exception e)
        {
            var text = e.Message;

            for (var inner = e.InnerException; inner != null; inner = inner.InnerException)
            {
                text += Environment.NewLine + inner.Message;
            }

            return text;
        }
    }
}
