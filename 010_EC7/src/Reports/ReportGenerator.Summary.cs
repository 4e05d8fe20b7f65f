namespace EC7.Reports
{
    /// <summary>
    /// Методы для вывода отчетов по расчету фундаментов
    /// </summary>
    public static partial class ReportGenerator
    {
    }
}
