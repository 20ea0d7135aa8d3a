/*
 * Pairs a display Text with a Value string, both freely settable.
 */
namespace Calriren.Win.Motif.Glide
{
    public class GlideDropdownOption
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }
}
