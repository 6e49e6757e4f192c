/*
 * Formula tree node that passes itself to a visitor's matching method.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Formulas
{
    internal interface IFormulaNode
    {
        void Accept(IFormulaNodeVisitor visitor);
    }
}
