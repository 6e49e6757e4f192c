using System;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    /// <summary>
    /// Editor of a filter's period: a start and an end date, each left open while unchecked;
    /// reading the value writes both into the period it was given, which ends at the midnight
    /// after the end date, so that its last day is in it.
    /// </summary>
    public class DateRangeGUIConverter
    {
        private readonly DateTimePicker from = new DateTimePicker { ShowCheckBox = true, Width = 130 };
        private readonly DateTimePicker to = new DateTimePicker { ShowCheckBox = true, Width = 130 };
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        private BLDateTimeRange range;

        public DateRangeGUIConverter()
        {
            panel.Controls.Add(from);
            panel.Controls.Add(to);
        }

        public Control Editor => panel;

        public object Value
        {
            get
            {
                range.From = from.Checked ? from.Value.Date : (DateTime?)null;
                range.To = to.Checked ? to.Value.Date.AddDays(1) : (DateTime?)null;

                return range;
            }
            set
            {
                range = (BLDateTimeRange)value ?? new BLDateTimeRange();
                Show(from, range.From);
                Show(to, range.To?.AddTicks(-1).Date);
            }
        }

        private static void Show(DateTimePicker picker, DateTime? date)
        {
            picker.Value = date ?? DateTime.Today;
            picker.Checked = date.HasValue;
        }
    }
}
