/*
 * Data carrier that pairs a push token and an integer platform with one tag.
 */
namespace Oblalin.SmartApp.Core.Services.Push
{
    public class TagPushModel
    {
        public int platform { get; set; }
        public string tag { get; set; }
        public string token { get; set; }
    }
}
