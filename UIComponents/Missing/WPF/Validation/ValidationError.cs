using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Validation
{
    public enum ErrorType
    {
        Error,

        Warning
    }

    /// <summary>
    /// A message about a value: an error stops a save, a warning does not. One not shown while
    /// editing appears only once the view model has been validated.
    /// </summary>
    public class ValidationError
    {
        public ValidationError(string message)
            : this(ErrorType.Error, message)
        {
        }

        public ValidationError(string message, bool showWhileEditing)
            : this(ErrorType.Error, message, showWhileEditing, true)
        {
        }

        public ValidationError(ErrorType errorType, string message)
            : this(errorType, message, true, true)
        {
        }

        public ValidationError(ErrorType errorType, string message, bool showWhileEditing, bool showInSummary)
        {
            ErrorType = errorType;
            Message = message;
            ShowWhileEditing = showWhileEditing;
            ShowInSummary = showInSummary;
        }

        public ErrorType ErrorType { get; }

        public string Message { get; }

        public bool ShowWhileEditing { get; }

        public bool ShowInSummary { get; }

        public override string ToString()
        {
            return Message;
        }
    }

    /// <summary>
    /// Messages shown together, one a line.
    /// </summary>
    public class ValidationErrors : ReadOnlyCollection<ValidationError>
    {
        public ValidationErrors(IList<ValidationError> errors)
            : base(errors)
        {
        }

        public override string ToString()
        {
            return string.Join("\r\n", this);
        }
    }
}
