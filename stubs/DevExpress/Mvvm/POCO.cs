// Stand-in for the DevExpress.Mvvm.POCO namespace, which the callers import but do not use.
namespace DevExpress.Mvvm.POCO
{
    public static class ViewModelSource
    {
    }
}
