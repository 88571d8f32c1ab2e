/*
 * Walks a DevExpress criteria tree and turns each node into a Dynamic LINQ fragment. Every Visit
 * method returns a string boxed as object, and composite nodes format their children through
 * FormatOperand. Process is the entry point and returns an empty string for a null criterion.
 * Operator kinds outside the handled cases throw NotSupportedException, so an unsupported filter
 * fails the whole conversion instead of being dropped.
 */
using System;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 把表格的过滤条件（CriteriaOperator）转换为 Dynamic LINQ 的 Where 字符串，供服务端分页查询使用
    /// </summary>
    public class DynamicLinqWhereGenerator : ICriteriaVisitor, IClientCriteriaVisitor
    {
        /// <summary>
        /// 转换过滤条件，没有条件时返回空字符串
        /// </summary>
        public string Process(CriteriaOperator op)
        {
            if (ReferenceEquals(op, null)) return string.Empty;
            return Convert.ToString(op.Accept(this));
        }

        /// <summary>
        /// 属性名称的写法，子类可改写（例如加前缀）
        /// </summary>
        protected virtual string FormatOperandProperty(OperandProperty operand)
        {
            return operand.PropertyName;
        }

        private string FormatOperand(CriteriaOperator op)
        {
            // A missing operand becomes the literal null; for example, a null right side gives
            // "(Name == null)".
            return ReferenceEquals(op, null) ? "null" : Convert.ToString(op.Accept(this));
        }

        public object Visit(OperandProperty theOperand)
        {
            return FormatOperandProperty(theOperand);
        }

        public object Visit(OperandValue theOperand)
        {
            // Strings escape backslashes before quotes, so the value a"b becomes "a\"b". Dates
            // keep only whole seconds. Other primitives use the invariant culture, so 1.5 stays
            // "1.5" in any locale.
            object value = theOperand.Value;
            if (value == null || value is DBNull) return "null";
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    return (bool)value ? "true" : "false";
                case TypeCode.String:
                case TypeCode.Char:
                    return "\"" + value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                case TypeCode.DateTime:
                    DateTime d = (DateTime)value;
                    return string.Format("DateTime({0}, {1}, {2}, {3}, {4}, {5})", d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
                case TypeCode.Object:
                    // Non-primitive values such as a Guid are quoted through their ToString.
                    return "\"" + value + "\"";
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public object Visit(BinaryOperator theOperator)
        {
            // Both sides are formatted before the switch; Like also receives the raw right operand
            // so it can inspect the pattern.
            string left = FormatOperand(theOperator.LeftOperand);
            string right = FormatOperand(theOperator.RightOperand);
            switch (theOperator.OperatorType)
            {
                case BinaryOperatorType.Equal: return string.Format("({0} == {1})", left, right);
                case BinaryOperatorType.NotEqual: return string.Format("({0} != {1})", left, right);
                case BinaryOperatorType.Greater: return string.Format("({0} > {1})", left, right);
                case BinaryOperatorType.Less: return string.Format("({0} < {1})", left, right);
                case BinaryOperatorType.LessOrEqual: return string.Format("({0} <= {1})", left, right);
                case BinaryOperatorType.GreaterOrEqual: return string.Format("({0} >= {1})", left, right);
                case BinaryOperatorType.Like: return FormatLike(left, theOperator.RightOperand as OperandValue, right);
                default: throw new NotSupportedException(theOperator.OperatorType.ToString());
            }
        }

        // "%a%" -> Contains, "a%" -> StartsWith, "%a" -> EndsWith, otherwise equality
        private string FormatLike(string left, OperandValue pattern, string right)
        {
            string text = pattern == null ? null : pattern.Value as string;
            // A right side that is not a string value falls back to plain equality with its
            // formatted text.
            if (text == null) return string.Format("({0} == {1})", left, right);
            // end requires more than one character, so a lone "%" counts only as a leading
            // wildcard and becomes EndsWith("").
            bool start = text.StartsWith("%"), end = text.EndsWith("%") && text.Length > 1;
            // Trim removes every leading and trailing %, so "%%ab%" gives Contains("ab"). A % in
            // the middle is kept, so "a%b" becomes equality with "a%b".
            string value = FormatOperand(new OperandValue(text.Trim('%')));
            if (start && end) return string.Format("{0}.Contains({1})", left, value);
            if (end) return string.Format("{0}.StartsWith({1})", left, value);
            if (start) return string.Format("{0}.EndsWith({1})", left, value);
            return string.Format("({0} == {1})", left, value);
        }

        public object Visit(UnaryOperator theOperator)
        {
            string operand = FormatOperand(theOperator.Operand);
            if (theOperator.OperatorType == UnaryOperatorType.IsNull)
            {
                return string.Format("({0} == null)", operand);
            }
            if (theOperator.OperatorType == UnaryOperatorType.Not)
            {
                return string.Format("!({0})", operand);
            }
            // Only IsNull and Not are handled; Minus, Plus and BitwiseNot throw.
            throw new NotSupportedException(theOperator.OperatorType.ToString());
        }

        public object Visit(GroupOperator theOperator)
        {
            // Null operands and empty fragments are skipped, so an empty nested group vanishes.
            // And over A = 1 and B = 2 yields "((A == 1) and (B == 2))", and any type other than
            // And joins its parts with or.
            var parts = theOperator.Operands.Where(o => !ReferenceEquals(o, null)).Select(FormatOperand).Where(s => !string.IsNullOrEmpty(s)).ToArray();
            if (parts.Length == 0) return string.Empty;
            string separator = theOperator.OperatorType == GroupOperatorType.And ? " and " : " or ";
            return "(" + string.Join(separator, parts) + ")";
        }

        public object Visit(InOperator theOperator)
        {
            string left = FormatOperand(theOperator.LeftOperand);
            var parts = theOperator.Operands.Select(o => string.Format("{0} == {1}", left, FormatOperand(o))).ToArray();
            // Status In (1, 2) becomes "(Status == 1 or Status == 2)"; an empty list matches
            // nothing and yields false.
            return parts.Length == 0 ? "false" : "(" + string.Join(" or ", parts) + ")";
        }

        public object Visit(BetweenOperator theOperator)
        {
            string test = FormatOperand(theOperator.TestExpression);
            // The tested expression is inserted twice through {0}, for example "(Qty >= 1 and Qty
            // <= 5)".
            return string.Format("({0} >= {1} and {0} <= {2})", test, FormatOperand(theOperator.BeginExpression), FormatOperand(theOperator.EndExpression));
        }

        public object Visit(FunctionOperator theOperator)
        {
            // Arguments are read by index, so the three string functions need two operands and
            // IsNullOrEmpty needs one.
            var args = theOperator.Operands.Select(FormatOperand).ToArray();
            switch (theOperator.OperatorType)
            {
                case FunctionOperatorType.Contains: return string.Format("{0}.Contains({1})", args[0], args[1]);
                case FunctionOperatorType.StartsWith: return string.Format("{0}.StartsWith({1})", args[0], args[1]);
                case FunctionOperatorType.EndsWith: return string.Format("{0}.EndsWith({1})", args[0], args[1]);
                case FunctionOperatorType.IsNullOrEmpty: return string.Format("String.IsNullOrEmpty({0})", args[0]);
                default: throw new NotSupportedException(theOperator.OperatorType.ToString());
            }
        }
    }
}
