/*
 * Declares settings whose name callers can both read and replace.
 */
namespace Calriren.Win.Motif
{
    public interface ISettings
    {
        string Name { get; set; }
    }
}
