/*
 * A typed clone contract; out makes T covariant, so an ICloneable<Derived> can be used as an
 * ICloneable<Base>.
 */
namespace Com.Torsatra.ServiceManager.BaseUI
{
    public interface ICloneable<out T>
    {
        T Clone();
    }
}
