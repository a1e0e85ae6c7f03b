/*
 * Declares an empty Constants class inside the RenviRa namespace.
 */
namespace RenviRa
{
    class Constants
    {
    }
}
