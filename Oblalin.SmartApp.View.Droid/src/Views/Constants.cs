/*
 * Holds a shared corner radius constant of 14.
 */
namespace Oblalin.SmartApp.View.Droid.Views
{
    public class Constants
    {
        public const int CORNER_RADIUS = 14;
    }
}
