namespace EC7
{
    /// <summary>
    /// The validation messages of the input views, kept with the program's texts
    /// (Properties/Resources.resx).
    /// </summary>
    public static class Messages
    {
        public static string RoMin_min_value
        {
            get { return Properties.Resources.ResourceManager.GetString("RoMin_min_value", Properties.Resources.Culture); }
        }

        public static string RoMin_max_value
        {
            get { return Properties.Resources.ResourceManager.GetString("RoMin_max_value", Properties.Resources.Culture); }
        }
    }
}
