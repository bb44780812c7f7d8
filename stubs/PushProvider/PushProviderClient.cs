// Stand-in for the push provider's client (an outside service that can't be had): takes a device's register or unregister model and sends nothing.
using System.Threading.Tasks;

namespace PushProvider
{
    public class PushProviderClient
    {
        public Task RegisterDevice(object model) => Task.CompletedTask;

        public Task UnregisterDevice(object model) => Task.CompletedTask;
    }
}
