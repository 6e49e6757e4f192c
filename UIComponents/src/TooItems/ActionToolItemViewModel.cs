/*
 * A tool item that runs a caller-supplied callback when its command executes. The callback
 * receives a ToolClickArgs built from the item itself and a flag saying whether the click came
 * from the tree navigator.
 */
using System;
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class ActionToolItemViewModel : ToolItem
    {
        public ActionToolItemViewModel(Action<ToolClickArgs> callback) : this(null, callback)
        {
        }

        public ActionToolItemViewModel(string name, Action<ToolClickArgs> callback) : base(name)
        {
            OnClick += callback;
            // The command's bool parameter is that call-from-tree flag, and the command can
            // execute only while Enabled is true.
            ClickCommand = new DelegateCommand<bool>(ButtonClick, _ => Enabled);
        }

        private event Action<ToolClickArgs> OnClick;

        public System.Windows.Input.ICommand ClickCommand { get; }

        public object Action { get; set; }

        public string KeyGesture { get; set; }

        private void ButtonClick(bool callFromTree)
        {
            OnClick?.Invoke(new ToolClickArgs(this, callFromTree));
        }

        public override void Clear()
        {
            base.Clear();
            // Drops the Action payload after the base class has cleared its own state.
            Action = null;
        }
    }
}
