using System.Collections.Generic;
using System.Web.Mvc;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// Marks a text box for Bootstrap's typeahead script.
    /// </summary>
    public class TypeAhead
    {
        public IDictionary<string, object> ToDictionary(HtmlHelper html)
        {
            return new Dictionary<string, object> { { "data-provide", "typeahead" } };
        }
    }
}
