namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Available fonts
    /// </summary>
    public enum GlideFonts
    {
        /// <summary>
        /// Droid 8 pt
        /// </summary>
        Droid_8 = 8,
        /// <summary>
        /// Droid 9 pt
        /// </summary>
        Droid_9 = 9,
        /// <summary>
        /// Droid 10 pt
        /// </summary>
        Droid_10 = 10,
        /// <summary>
        /// Droid 11 pt
        /// </summary>
        Droid_11 = 11,
        /// <summary>
        /// Droid 12 pt
        /// </summary>
        Droid_12 = 12,
        /// <summary>
        /// Droid 14 pt
        /// </summary>
        Droid_14 = 14,
        /// <summary>
        /// Droid 16 pt
        /// </summary>
        Droid_16 = 16,
        /// <summary>
        /// Droid 18 pt
        /// </summary>
        Droid_18 = 18,
        /// <summary>
        /// Droid 20 pt
        /// </summary>
        Droid_20 = 20,
        /// <summary>
        /// Droid 24 pt
        /// </summary>
        Droid_24 = 24,
    }
}
