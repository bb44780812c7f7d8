// Stand-in for MvvmCross's IMvxDataConsumer: an object with a data context.
namespace MvvmCross.Base
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }
}
