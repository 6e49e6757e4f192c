/*
 * Visitor over formula tree nodes, with one method per node kind. It keeps separate Minus/Plus and
 * Subtraction/Addition nodes alongside multiplication, division, exponentiation, variables,
 * numbers, function calls and brackets. Adding a node kind means adding a method here and in every
 * implementation.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Formulas
{
    internal interface IFormulaNodeVisitor
    {
        void VisitMinusNode(MinusNode node);

        void VisitPlusNode(PlusNode node);

        void VisitAdditionNode(AdditionNode node);

        void VisitSubtractionNode(SubtractionNode node);

        void VisitMultiplicationNode(MultiplicationNode node);

        void VisitDivisionNode(DivisionNode node);

        void VisitExponentiationNode(ExponentiationNode node);

        void VisitVariableNode(VariableNode node);

        void VisitNumberNode(NumberNode node);

        void VisitFunctionCall(FunctionCallNode node);

        void VisitBracketsNode(BracketsNode node);
    }
}
