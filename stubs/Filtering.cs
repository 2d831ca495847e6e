// Stand-in for criteria (DevExpress.Data.Filtering), which no registry here serves: criteria text is
// parsed and evaluated by the NCalcSync package; [A.B] paths are read off the object.
using System;
using System.Collections;
using System.Linq;
using NCalc;

namespace DevExpress.Data.Filtering {
    public abstract class CriteriaOperator {
        public static CriteriaOperator Parse(string text) {
            if (new Expression(text).HasErrors()) {
                throw new ArgumentException("The criteria do not parse: " + text);
            }
            return new ParsedCriteria(text);
        }
        /// <summary>
        /// Whether the object fits these criteria.
        /// </summary>
        public abstract bool Fit(object obj);
        protected static object GetValue(object obj, string path) {
            foreach (var name in path.Split('.')) {
                obj = obj?.GetType().GetProperty(name).GetValue(obj);
            }
            return obj;
        }

        sealed class ParsedCriteria : CriteriaOperator {
            readonly string text;
            public ParsedCriteria(string text) {
                this.text = text;
            }
            public override bool Fit(object obj) {
                var expression = new Expression(text);
                expression.EvaluateParameter += (name, args) => args.Result = GetValue(obj, name);
                // Only StartsWith is supplied here, whereas the XPO criteria language also has
                // functions such as Contains and EndsWith.
                expression.EvaluateFunction += (name, args) => {
                    if (name == "StartsWith") {
                        args.Result = args.Parameters.Evaluate(0) is string value
                            && value.StartsWith((string)args.Parameters.Evaluate(1), StringComparison.Ordinal);
                    }
                };
                return true.Equals(expression.Evaluate());
            }
            public override string ToString() => text;
        }
    }

    public class InOperator : CriteriaOperator {
        readonly string propertyName;
        readonly object[] values;
        public InOperator(string propertyName, IEnumerable values) {
            this.propertyName = propertyName;
            this.values = values.Cast<object>().ToArray();
        }
        public override bool Fit(object obj) => values.Contains(GetValue(obj, propertyName));
    }
}
