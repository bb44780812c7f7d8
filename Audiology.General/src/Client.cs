/*
 * Declares an empty public Client class with only a parameterless constructor.
 */
namespace Audiology.General
{
    public class Client
    {
        public Client()
        {
        }
    }
}
