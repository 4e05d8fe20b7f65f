namespace BraveRex.Reporting
{
    /// <summary>
    /// Строка с цветом.
    /// </summary>
    public class ColoredString
    {
        /// <summary>
        /// Color keeps its default of 0 when only text is given.
        /// </summary>
        public ColoredString(string text)
        {
            Text = text;
        }

        public ColoredString(string text, int color)
        {
            Text = text;
            Color = color;
        }

        /// <summary>
        /// Текст.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Цвет.
        /// </summary>
        public int Color { get; set; }

        /// <summary>
        /// Отобразить.
        /// </summary>
        public override string ToString()
        {
            // Only the text is returned, so the color is lost wherever the object is shown as a
            // string.
            return this.Text;
        }
    }
}
