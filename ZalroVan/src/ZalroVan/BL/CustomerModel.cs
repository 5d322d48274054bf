/*
 * Declares an empty internal class in the business-logic namespace, with no members.
 */
namespace ZalroVan.BL
{
    class CustomerModel
    {
    }
}
