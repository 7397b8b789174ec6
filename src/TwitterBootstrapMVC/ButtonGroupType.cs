/*
 * Button group variants Vertical and DropUp, with no Description text attached.
 */
namespace TwitterBootstrapMVC
{
    public enum ButtonGroupType
    {
        Vertical,
        DropUp
    }
}
