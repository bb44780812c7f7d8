/*
 * Data carrier for registering a device for push messages: token, platform, location, active and
 * tag lists, alias, carrier, OS version, library, resolution, locale and device. It holds no logic
 * of its own.
 */
using System.Collections.Generic;
namespace Oblalin.SmartApp.Core.Services.Push
{
    public class RegisterPushModel
    {
        public string token { get; set; }
        public string platform { get; set; }
        public string lat { get; set; }
        public string lng { get; set; }
        public List<string> active { get; set; }
        public List<string> tag { get; set; }
        public string alias { get; set; }
        public string carrier { get; set; }
        public string osVersion { get; set; }
        public string lib { get; set; }
        public string resolution { get; set; }
        public string locale { get; set; }
        public string device { get; set; }
    }
}
