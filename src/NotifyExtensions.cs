/*
 * Raises a property-changed event from a lambda that names the property, such as () => this.Count.
 * It pulls the property name and the owning object out of the expression tree and invokes each
 * handler with them. Expressions of any other shape are silently ignored.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Reflection;
using TORLANOR.ThermaDataStudio.AddInViews;

namespace MSDataViewer.AddInViews
{
    public static class NotifyExtensions
    {
        public static void Notify(this EventHandler<PropertyChangedEventArgs> eventHandler,
            Expression<Func<object>> expression)
        {
            //Expressions in the form of: 'MemberExpression' or 'UnaryExpression/MemberExpression'
            //The source must be of type 'ConstantExpression'
            //The Member must be of type 'PropertyInfo'

            if (eventHandler == null)
            {
                return;
            }

            LambdaExpression lambda = expression;

            MemberExpression memberExpr;
            // When the lambda returns object, a value-type property is wrapped in a Convert node.
            // So () => this.Count with an int Count arrives as a UnaryExpression around the
            // member.
            if (lambda.Body is UnaryExpression)
            {
                UnaryExpression unaryExpr = lambda.Body as UnaryExpression;
                memberExpr = unaryExpr.Operand as MemberExpression;
            }
            else
            {
                memberExpr = lambda.Body as MemberExpression;
            }

            if (memberExpr == null)
            {
                return;
            }

            // Only a property read directly off a constant, such as this, gets through. A property
            // of a captured local arrives on a MemberExpression and is ignored.
            ConstantExpression constExpr = memberExpr.Expression as ConstantExpression;
            if (constExpr == null)
            {
                return;
            }

            PropertyInfo propInfo = memberExpr.Member as PropertyInfo;
            if (propInfo == null)
            {
                return;
            }

            foreach (Delegate del in eventHandler.GetInvocationList())
            {
                // Each handler is invoked in turn, with the constant's object as sender. An
                // exception from a handler surfaces wrapped in TargetInvocationException and stops
                // the remaining handlers.
                del.DynamicInvoke(constExpr.Value, new PropertyChangedEventArgs(propInfo.Name));
            }
        }
    }
}
