/*
 * Two-valued demo switch; On is zero, so an unset value reads On.
 */
namespace Oblalin.SmartApp.Core.Services.Connection
{
    public enum DemoModeState
    {
        On, 
        Off
    }
}
