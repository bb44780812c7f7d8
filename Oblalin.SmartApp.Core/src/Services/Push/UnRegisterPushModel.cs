/*
 * Data carrier that names the push token and platform to unregister.
 */
namespace Oblalin.SmartApp.Core.Services.Push
{
    public class UnRegisterPushModel
    {
        public string token { get; set; }
        public string platform { get; set; }
    }
}
