namespace EC7.ImportFromARSA
{
    /// <summary>
    /// What the program needs to find the Robot structural-analysis program it imports from.
    /// </summary>
    public static class ParameterForARSAcommunication
    {
        /// <summary>
        /// Process name of a running Robot.
        /// </summary>
        public const string MEKIDBPNHICPAJHOAFEFGBKDCHBEBONKIBDG = "robot";
    }
}
