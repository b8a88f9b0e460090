/*
 * Declares PayResponseBase as an empty class with no members.
 */
namespace PayModel.Base
{
    public class PayResponseBase
    {
    }
}
