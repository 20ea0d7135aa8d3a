namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Sweep orientation
    /// </summary>
    public enum GlideOrientations
    {
        /// <summary>
        /// Horizontal sweep
        /// </summary>
        Horizontal = 0,
        /// <summary>
        /// Vertical sweep
        /// </summary>
        Vertical = 1,
    }
}
