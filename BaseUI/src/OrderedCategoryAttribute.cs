/*
 * Marks a property with a category name and an integer order, both set at construction and exposed
 * read-only.
 */
using System;

namespace Com.Torsatra.ServiceManager.BaseUI
{
    [AttributeUsage(AttributeTargets.Property)]
    public class OrderedCategoryAttribute : System.Attribute
    {
        private string name;

        private int order;

        /// <summary>
        /// The text argument is stored as Name.
        /// </summary>
        public OrderedCategoryAttribute (string text, int order)
        {
            this.name = text;

            this.order = order;
        }

        public int Order
        {
            get { return order; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
