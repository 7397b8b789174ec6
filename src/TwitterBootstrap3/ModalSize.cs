/*
 * Bootstrap 3 modal dialog sizes; _NotSet, the default, has an empty class name.
 */
using System.ComponentModel;

namespace TwitterBootstrap3
{
    public enum ModalSize
    {
        [Description("")]
        _NotSet,
        [Description("modal-sm")]
        Small,
        [Description("modal-lg")]
        Large
    }
}
