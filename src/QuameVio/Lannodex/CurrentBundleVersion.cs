namespace QuameVio.Lannodex
{
    public static class CurrentBundleVersion
    {
        /// <summary>
        /// The client's version.
        /// </summary>
        public const string version = "1.0.0";
    }
}
