namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Sweep directions
    /// </summary>
    public enum GlideDirections
    {
        /// <summary>
        /// Values are explicit; Left is 0, the default for an unset field.
        /// </summary>
        Left = 0,
        Right = 1,
    }
}
