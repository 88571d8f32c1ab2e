// Stand-in for DevExpress.Data and DevExpress.Data.Filtering (not served by any registry): the sort and
// summary enums and a plain criteria-operator tree with its visitor, as TorvoBex's grids use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Data.Filtering
{
    public interface ICriteriaVisitor
    {
        object Visit(BetweenOperator theOperator);
        object Visit(BinaryOperator theOperator);
        object Visit(UnaryOperator theOperator);
        object Visit(InOperator theOperator);
        object Visit(GroupOperator theOperator);
        object Visit(OperandValue theOperand);
        object Visit(FunctionOperator theOperator);
    }

    public interface IClientCriteriaVisitor
    {
        object Visit(OperandProperty theOperand);
    }

    /// <summary>
    /// The real DevExpress BinaryOperatorType also has arithmetic and bitwise members such as Plus,
    /// Minus, Multiply, Divide, Modulo and BitwiseAnd; this stub keeps only the comparisons and
    /// Like.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

    /// <summary>
    /// The real UnaryOperatorType also has BitwiseNot, Plus and Minus; this stub has only Not and
    /// IsNull.
    /// </summary>
    public enum UnaryOperatorType { Not, IsNull }

    public enum GroupOperatorType { And, Or }

    /// <summary>
    /// The real FunctionOperatorType lists many more functions; this stub has only four string
    /// tests.
    /// </summary>
    public enum FunctionOperatorType { Contains, StartsWith, EndsWith, IsNullOrEmpty }

    /// <summary>
    /// Real DevExpress criteria operators also accept generic visitors through
    /// Accept&lt;T&gt;(ICriteriaVisitor&lt;T&gt;); this stub has a single Accept with an
    /// object-returning, non-generic visitor.
    /// </summary>
    public abstract class CriteriaOperator
    {
        public abstract object Accept(ICriteriaVisitor visitor);
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return ((IClientCriteriaVisitor)visitor).Visit(this);
        }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return visitor.Visit(this);
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type)
        {
            LeftOperand = left;
            RightOperand = right;
            OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type = BinaryOperatorType.Equal)
            : this(new OperandProperty(propertyName), new OperandValue(value), type)
        {
        }

        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return visitor.Visit(this);
        }
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand)
        {
            OperatorType = type;
            Operand = operand;
        }

        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return visitor.Visit(this);
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands = new List<CriteriaOperator>(operands);
        }

        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return visitor.Visit(this);
        }

        // Joins the non-null operands; null when none is left, the single one when only one.
        public static CriteriaOperator Combine(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            var list = operands.Where(o => !ReferenceEquals(o, null)).ToArray();
            if (list.Length == 0) return null;
            return list.Length == 1 ? list[0] : new GroupOperator(type, list);
        }
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator left, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = left;
            Operands = new List<CriteriaOperator>(operands);
        }

        public InOperator(string propertyName, IEnumerable values)
            : this(new OperandProperty(propertyName), values.Cast<object>().Select(v => (CriteriaOperator)new OperandValue(v)))
        {
        }

        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return visitor.Visit(this);
        }
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator(CriteriaOperator test, CriteriaOperator begin, CriteriaOperator end)
        {
            TestExpression = test;
            BeginExpression = begin;
            EndExpression = end;
        }

        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return visitor.Visit(this);
        }
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands = new List<CriteriaOperator>(operands);
        }

        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }

        public override object Accept(ICriteriaVisitor visitor)
        {
            return visitor.Visit(this);
        }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    // Evaluates a criteria against a row object (the grids' local filtering).
    public class ExpressionEvaluator : ICriteriaVisitor, IClientCriteriaVisitor
    {
        private readonly PropertyDescriptorCollection properties;
        private readonly CriteriaOperator criteria;
        private object row;

        public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria)
        {
            this.properties = properties;
            this.criteria = criteria;
        }

        public bool Fit(object theObject)
        {
            if (ReferenceEquals(criteria, null)) return true;
            row = theObject;
            return Equals(criteria.Accept(this), true);
        }

        private object Eval(CriteriaOperator op)
        {
            return ReferenceEquals(op, null) ? null : op.Accept(this);
        }

        private static int Compare(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a.GetType() != b.GetType() && a is IConvertible && b is IConvertible)
            {
                try
                {
                    b = Convert.ChangeType(b, a.GetType());
                }
                catch
                {
                    return string.CompareOrdinal(a.ToString(), b.ToString());
                }
            }
            return a is IComparable ? ((IComparable)a).CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString());
        }

        private static bool Like(string text, string pattern)
        {
            var regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(text, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public object Visit(BinaryOperator theOperator)
        {
            object l = Eval(theOperator.LeftOperand), r = Eval(theOperator.RightOperand);
            switch (theOperator.OperatorType)
            {
                case BinaryOperatorType.Equal: return Compare(l, r) == 0;
                case BinaryOperatorType.NotEqual: return Compare(l, r) != 0;
                case BinaryOperatorType.Greater: return Compare(l, r) > 0;
                case BinaryOperatorType.Less: return Compare(l, r) < 0;
                case BinaryOperatorType.LessOrEqual: return Compare(l, r) <= 0;
                case BinaryOperatorType.GreaterOrEqual: return Compare(l, r) >= 0;
                default: return l != null && Like(l.ToString(), Convert.ToString(r));
            }
        }

        public object Visit(UnaryOperator theOperator)
        {
            object v = Eval(theOperator.Operand);
            switch (theOperator.OperatorType)
            {
                case UnaryOperatorType.Not: return !Equals(v, true);
                default: return v == null || v is DBNull;
            }
        }

        public object Visit(GroupOperator theOperator)
        {
            var values = theOperator.Operands.Where(o => !ReferenceEquals(o, null)).Select(o => Equals(o.Accept(this), true));
            return theOperator.OperatorType == GroupOperatorType.And ? values.All(v => v) : values.Any(v => v);
        }

        public object Visit(InOperator theOperator)
        {
            object l = Eval(theOperator.LeftOperand);
            return theOperator.Operands.Any(o => Compare(l, Eval(o)) == 0);
        }

        public object Visit(BetweenOperator theOperator)
        {
            object v = Eval(theOperator.TestExpression);
            return Compare(v, Eval(theOperator.BeginExpression)) >= 0 && Compare(v, Eval(theOperator.EndExpression)) <= 0;
        }

        public object Visit(OperandValue theOperand)
        {
            return theOperand.Value;
        }

        public object Visit(OperandProperty theOperand)
        {
            var property = properties == null ? null : properties.Find(theOperand.PropertyName, true);
            return property == null || row == null ? null : property.GetValue(row);
        }

        public object Visit(FunctionOperator theOperator)
        {
            var args = theOperator.Operands.Select(Eval).ToArray();
            string s = args.Length > 0 && args[0] != null ? args[0].ToString() : null;
            string a = args.Length > 1 ? Convert.ToString(args[1]) : "";
            switch (theOperator.OperatorType)
            {
                case FunctionOperatorType.Contains: return s != null && s.IndexOf(a, StringComparison.OrdinalIgnoreCase) >= 0;
                case FunctionOperatorType.StartsWith: return s != null && s.StartsWith(a, StringComparison.OrdinalIgnoreCase);
                case FunctionOperatorType.EndsWith: return s != null && s.EndsWith(a, StringComparison.OrdinalIgnoreCase);
                default: return string.IsNullOrEmpty(s);
            }
        }
    }
}
