namespace CommunicationComponents
{
    /// <summary>
    /// One named value a web page asks for or delivers through ServerBrowser (names in Statics).
    /// </summary>
    public class ProviderContent
    {
        public ProviderContent(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; set; }
        public bool Valid { get; set; }
        public bool Handled { get; set; }
    }
}
