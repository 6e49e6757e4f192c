/*
 * Defines the tree a parsed formula is kept in, where every node is immutable and holds its
 * children. UnaryNode gives one operand to the sign and bracket nodes. BinaryNode gives a left and
 * a right operand to the four arithmetic operations and to exponentiation. Variables, numbers and
 * function calls are the remaining kinds. Code that walks a tree calls Accept on a node, the node
 * picks the matching visitor method, and the visitor decides whether to visit the children and in
 * what order.
 */
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Formulas
{
    // The nodes of a parsed formula; each passes itself to the visitor method of its kind.

    internal abstract class UnaryNode : IFormulaNode
    {
        protected UnaryNode(IFormulaNode operand)
        {
            Operand = operand;
        }

        /// <summary>
        /// The node the operator applies to; the node never visits it itself.
        /// </summary>
        public IFormulaNode Operand { get; }

        public abstract void Accept(IFormulaNodeVisitor visitor);
    }

    /// <summary>
    /// Order matters for SubtractionNode, DivisionNode and ExponentiationNode, where swapping Left
    /// and Right changes the value: 2 ^ 3 is 8 but 3 ^ 2 is 9.
    /// </summary>
    internal abstract class BinaryNode : IFormulaNode
    {
        protected BinaryNode(IFormulaNode left, IFormulaNode right)
        {
            Left = left;
            Right = right;
        }

        public IFormulaNode Left { get; }

        public IFormulaNode Right { get; }

        public abstract void Accept(IFormulaNodeVisitor visitor);
    }

    /// <summary>
    /// A sign before an operand, as in "-x".
    /// </summary>
    internal class MinusNode : UnaryNode
    {
        public MinusNode(IFormulaNode operand)
            : base(operand)
        {
        }

        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitMinusNode(this);
        }
    }

    /// <summary>
    /// A leading plus, as in "+x", kept as its own node, so a visitor still sees it.
    /// </summary>
    internal class PlusNode : UnaryNode
    {
        public PlusNode(IFormulaNode operand)
            : base(operand)
        {
        }

        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitPlusNode(this);
        }
    }

    /// <summary>
    /// Brackets around an operand, as in "(x)".
    /// </summary>
    internal class BracketsNode : UnaryNode
    {
        public BracketsNode(IFormulaNode operand)
            : base(operand)
        {
        }

        /// <summary>
        /// Because brackets are a node of their own, a visitor can tell "(x)" from "x".
        /// </summary>
        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitBracketsNode(this);
        }
    }

    /// <summary>
    /// The arithmetic nodes and ExponentiationNode differ only in the visitor method they call;
    /// none of them computes a value itself.
    /// </summary>
    internal class AdditionNode : BinaryNode
    {
        public AdditionNode(IFormulaNode left, IFormulaNode right)
            : base(left, right)
        {
        }

        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitAdditionNode(this);
        }
    }

    internal class SubtractionNode : BinaryNode
    {
        public SubtractionNode(IFormulaNode left, IFormulaNode right)
            : base(left, right)
        {
        }

        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitSubtractionNode(this);
        }
    }

    internal class MultiplicationNode : BinaryNode
    {
        public MultiplicationNode(IFormulaNode left, IFormulaNode right)
            : base(left, right)
        {
        }

        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitMultiplicationNode(this);
        }
    }

    internal class DivisionNode : BinaryNode
    {
        public DivisionNode(IFormulaNode left, IFormulaNode right)
            : base(left, right)
        {
        }

        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitDivisionNode(this);
        }
    }

    internal class ExponentiationNode : BinaryNode
    {
        public ExponentiationNode(IFormulaNode left, IFormulaNode right)
            : base(left, right)
        {
        }

        public override void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitExponentiationNode(this);
        }
    }

    /// <summary>
    /// A name in the formula; the node holds only the name, so its value has to come from the
    /// visitor.
    /// </summary>
    internal class VariableNode : IFormulaNode
    {
        public VariableNode(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitVariableNode(this);
        }
    }

    /// <summary>
    /// The literal is held as a decimal, so a value such as 0.1 is exact rather than a binary
    /// approximation.
    /// </summary>
    internal class NumberNode : IFormulaNode
    {
        public NumberNode(decimal value)
        {
            Value = value;
        }

        public decimal Value { get; }

        public void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitNumberNode(this);
        }
    }

    internal class FunctionCallNode : IFormulaNode
    {
        /// <summary>
        /// Each argument is a whole subtree kept in call order, so f(a + 1, 2) holds an
        /// AdditionNode and then a NumberNode.
        /// </summary>
        public FunctionCallNode(string name, IReadOnlyList<IFormulaNode> arguments)
        {
            Name = name;
            Arguments = arguments;
        }

        public string Name { get; }

        public IReadOnlyList<IFormulaNode> Arguments { get; }

        public void Accept(IFormulaNodeVisitor visitor)
        {
            visitor.VisitFunctionCall(this);
        }
    }
}
