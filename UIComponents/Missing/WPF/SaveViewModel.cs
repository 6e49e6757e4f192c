using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF
{
    /// <summary>
    /// View model of an editing window: SaveCommand saves when Validate passes, and a successful
    /// save closes the window. CloseCommand closes it without saving; the window runs it as it
    /// closes.
    /// </summary>
    public abstract class BaseSaveViewModel : BaseLoadingViewModel
    {
        private bool isClosed;

        protected BaseSaveViewModel()
        {
            SaveCommand = new AsyncCommand(TrySave, () => CanSave);
            CloseCommand = new DelegateCommand(Close);
        }

        /// <summary>
        /// Raised after each save with whether it succeeded.
        /// </summary>
        public event Action<bool> Saved;

        public event Action CloseRequested;

        public ICommand SaveCommand { get; }

        public ICommand CloseCommand { get; }

        /// <summary>
        /// Whether the window offers saving at all (a window that only shows does not).
        /// </summary>
        protected virtual bool CanSave => true;

        protected void OnSave(bool isSaved)
        {
            Saved?.Invoke(isSaved);

            if (isSaved)
            {
                Close();
            }
        }

        protected virtual void Close()
        {
            if (!isClosed)
            {
                isClosed = true;
                CloseRequested?.Invoke();
            }
        }

        protected abstract Task SaveValidated();

        private async Task TrySave()
        {
            if (Validate())
            {
                await SaveValidated();
            }
        }
    }

    public abstract class SaveViewModel : BaseSaveViewModel
    {
        protected abstract void Save();

        protected override Task SaveValidated()
        {
            Save();
            OnSave(true);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Save reports its result through OnSave.
    /// </summary>
    public abstract class AsyncSaveViewModel : BaseSaveViewModel
    {
        protected abstract Task Save();

        protected override Task SaveValidated()
        {
            return Save();
        }
    }

    /// <summary>
    /// Validate also checks the view models this one shows (its public properties of a validating
    /// type), all of them even when one fails.
    /// </summary>
    public abstract class AsyncValidateSaveViewModel : AsyncSaveViewModel
    {
        public override bool Validate()
        {
            var children = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(property => typeof(BaseValidateViewModel).IsAssignableFrom(property.PropertyType) && property.GetIndexParameters().Length == 0)
                .Select(property => (BaseValidateViewModel)property.GetValue(this))
                .Where(child => child != null)
                .ToList();

            return children.Aggregate(base.Validate(), (isValid, child) => child.Validate() && isValid);
        }
    }
}
