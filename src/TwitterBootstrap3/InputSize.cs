/*
 * Bootstrap 3 input sizes as Description class names; _NotSet, the default, is empty.
 */
using System.ComponentModel;

namespace TwitterBootstrap3
{
    public enum InputSize
    {
        [Description("")]
        _NotSet,
        [Description("input-sm")]
        Small,
        [Description("input-lg")]
        Large
    }
}
