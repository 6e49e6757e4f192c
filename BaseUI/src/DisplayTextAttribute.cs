/*
 * Marks a property with a display text, returned by ToString, and a flag exposed as
 * RightTextLocation.
 */
using System;

namespace Com.Torsatra.ServiceManager.BaseUI
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayTextAttribute : System.Attribute
    {
        private string text;

        private bool rightTextLocation;

        /// <summary>
        /// Chains to the two-argument constructor with false, so RightTextLocation reads false.
        /// </summary>
        public DisplayTextAttribute (string text)
            : this(text, false)
        {}

        public DisplayTextAttribute (string text, bool rightTextLocation)
        {
            this.text = text;

            this.rightTextLocation = rightTextLocation;
        }

        public bool RightTextLocation
        {
            get { return rightTextLocation; }
        }

        /// <summary>
        /// Returns the stored text rather than the default type name.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
