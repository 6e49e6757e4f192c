/*
 * Holds the shared state of a search panel: the typed mask, the search state and the total shown
 * beside the results. FindCommand runs the subclass's Find as an async command. ClearCommand calls
 * Clear; subclasses extend it to drop their own results before this resets the mask, total and
 * state.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.View
{
    /// <summary>
    /// A search by the text of FilterMask: Find runs it, Clear goes back to the initial state.
    /// While CanValidate is false the search reports no errors.
    /// </summary>
    public abstract class BaseFindViewModel : BaseValidateViewModel
    {
        /// <summary>
        /// Find moves from Initial to Finding, then to Results or Error; a pick moves to Selected;
        /// Clear goes back to Initial.
        /// </summary>
        public enum States
        {
            Initial,
            Finding,
            Error,
            Results,
            Selected
        }

        private States state;
        private string filterMask;
        /// <summary>
        /// Starts true, so the mask is checked until SetCanValidate(false) is called.
        /// </summary>
        private bool canValidate = true;
        private bool isTotalVisible;
        private int total;

        protected BaseFindViewModel()
        {
            FindCommand = new AsyncCommand(Find);
            ClearCommand = new DelegateCommand(Clear);
        }

        public ICommand FindCommand { get; }

        public ICommand ClearCommand { get; }

        public States State
        {
            get => state;
            set => SetPropertyValue(ref state, value);
        }

        public string FilterMask
        {
            get => filterMask;
            set => SetPropertyValue(ref filterMask, value);
        }

        public bool CanValidate => canValidate;

        public bool IsTotalVisible
        {
            get => isTotalVisible;
            set => SetPropertyValue(ref isTotalVisible, value);
        }

        public int Total
        {
            get => total;
            set => SetPropertyValue(ref total, value);
        }

        /// <summary>
        /// CanValidate has no setter, so this sets the field and revalidates FilterMask at once,
        /// and the errors shown follow the new value.
        /// </summary>
        public void SetCanValidate(bool value)
        {
            canValidate = value;
            Validate(nameof(FilterMask));
        }

        protected abstract Task Find();

        /// <summary>
        /// Subclasses that override this run their own reset first, then call this one.
        /// </summary>
        public virtual void Clear()
        {
            FilterMask = null;
            IsTotalVisible = false;
            Total = 0;
            State = States.Initial;
        }
    }
}
