/*
 * Maps each task state to the label and the brush used to show it in the task journal. Two
 * parallel switches cover the same four states.
 */
using System.Drawing;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TaskJournal
{
    public static class TaskStatesHelper
    {
        /// <summary>
        /// Error is shown as "Fault" and Inprogress as "Execution", not as their enum names.
        /// </summary>
        public static string GetStateText(TaskStates status)
        {
            switch (status)
            {
                case TaskStates.Complete:
                    return "Complete";
                case TaskStates.Error:
                    return "Fault";
                    
                case TaskStates.Inprogress:
                    return "Execution";
                case TaskStates.Canceling:
                    return "Canceling";
                // Any state without a case gets an empty label, so a state needs a case both here
                // and in GetStateColor to be shown properly.
                default:
                {
                    return string.Empty;
                }
            }
        }

        public static Brush GetStateColor(TaskStates status)
        {
            switch (status)
            {
                case TaskStates.Complete:
                    return Brushes.Gray;
                case TaskStates.Error:
                    return Brushes.Red;
                case TaskStates.Inprogress:
                    return Brushes.Green;
                case TaskStates.Canceling:
                    return Brushes.Blue;
                // States without a case fall back to black.
                default:
                {
                    return Brushes.Black;
                }
            }
        }
    }
}
