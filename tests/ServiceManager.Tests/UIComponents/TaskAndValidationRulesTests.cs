/*
 * Checks the text and brush color TaskStatesHelper gives each task state, including an undefined
 * value that gets empty text and black. Also checks that the required and null validation rules
 * reject blank or zero values only on enabled controls.
 */
using System.Drawing;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TaskJournal;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.ValidationRules;
using Xunit;

namespace ServiceManager.Tests
{
    public class TaskAndValidationRulesTests
    {
        [Theory]
        [InlineData(TaskStates.Complete, "Complete", "Gray")]
        [InlineData(TaskStates.Error, "Fault", "Red")]
        [InlineData(TaskStates.Inprogress, "Execution", "Green")]
        [InlineData(TaskStates.Canceling, "Canceling", "Blue")]
        [InlineData((TaskStates)99, "", "Black")]
        public void TaskStatesHelperMapsEachState(TaskStates state, string text, string color)
        {
            Assert.Equal(text, TaskStatesHelper.GetStateText(state));
            // GetStateColor is cast to SolidBrush so its color can be compared with the named
            // color.
            Assert.Equal(Color.FromName(color), ((SolidBrush)TaskStatesHelper.GetStateColor(state)).Color);
        }

        [Fact]
        public void RequiredRuleRejectsBlankValuesOfReachableControls()
        {
            var rule = new RequiredValidationRule();
            var control = new TextBox();

            Assert.False(rule.Validate(control, ""));
            Assert.False(rule.Validate(control, null));
            Assert.True(rule.Validate(control, "x"));
            Assert.Equal("Value can't be empty", rule.ErrorText);

            control.Enabled = false;
            // A disabled control passes even when its value is blank.
            Assert.True(rule.Validate(control, ""));
        }

        [Fact]
        public void NullRuleRejectsZeroOfEnabledControls()
        {
            var rule = new NullValidationRule();
            var control = new TextBox();

            Assert.False(rule.Validate(control, 0));
            Assert.True(rule.Validate(control, 5));

            control.Enabled = false;
            // The same holds for zero: a disabled control is not checked.
            Assert.True(rule.Validate(control, 0));
        }
    }
}
