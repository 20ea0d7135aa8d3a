/*
 * Declares a named control whose settings are exposed through ISettings.
 */
namespace Calriren.Win.Motif
{
    public interface IEmbeddedControl
    {
        string Name { get; }
        ISettings Settings { get; }
    }
}
