using System.Collections.Generic;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// A Bootstrap tooltip: the title attribute plus data-toggle="tooltip".
    /// </summary>
    public class Tooltip
    {
        private readonly string text;

        public Tooltip(string text)
        {
            this.text = text;
        }

        public IDictionary<string, object> ToDictionary()
        {
            return new Dictionary<string, object> { { "title", text }, { "data-toggle", "tooltip" } };
        }
    }
}
