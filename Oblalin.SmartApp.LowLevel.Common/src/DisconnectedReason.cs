/*
 * Tells apart a lost connection from one the user ended.
 */
namespace Oblalin.SmartApp.LowLevel.Common
{
    public enum DisconnectedReason { ConnectionLost, DisconnectedByUser }
}
