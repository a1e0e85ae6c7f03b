namespace RenviRa
{
    class Constants
    {
    }
}
