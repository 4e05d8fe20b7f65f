namespace BIMCommonUtils.Texts
{
    public static class CommonPaths
    {
        /// <summary>
        /// Folder name of the company's shared data (under ProgramData and AppData).
        /// </summary>
        public const string CompanyName = "BIM";
    }

    public static class ValidationMessages
    {
        /// <summary>
        /// {0} is the minimum, {1} the maximum.
        /// </summary>
        public static string ValueOutOfRange
        {
            get { return "The value must lie between {0} and {1}."; }
        }

        /// <summary>
        /// {0} is the bottom value.
        /// </summary>
        public static string ValueNotGreater
        {
            get { return "The value must be greater than {0}."; }
        }

        public static string ValueNotGreaterOrEqual
        {
            get { return "The value must be greater than or equal to {0}."; }
        }
    }
}
