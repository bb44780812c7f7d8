// Stand-in for Android's IMovementMethod (Android.Text.Method): how a TextView's text moves under touch.
namespace Android.Text.Method
{
    public interface IMovementMethod { }
}
