/*
 * Exposes the list base class for lists outside a form group, adding only constructors. It passes
 * itself as the first type argument, so the base's chained methods return this type. One
 * constructor takes an expression that reads the source collection from the page model; the other
 * takes a ready collection, which still renders when the model is null, as the tests check.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A check-box or radio list built from a source collection, outside a form group.
    /// </summary>
    public class BootstrapInputList<TModel, TSource, SValue, SText>
        : BootstrapInputListBase<BootstrapInputList<TModel, TSource, SValue, SText>, TModel, TSource, SValue, SText>
    {
        public BootstrapInputList(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, Expression<Func<TModel, IEnumerable<TSource>>> sourceDataExpression, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression, BootstrapInputType inputType)
            : base(html, htmlFieldName, metadata, sourceDataExpression, valueExpression, textExpression, inputType)
        {
        }

        public BootstrapInputList(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, IEnumerable<TSource> sourceData, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression, BootstrapInputType inputType)
            : base(html, htmlFieldName, metadata, sourceData, valueExpression, textExpression, inputType)
        {
        }
    }
}
