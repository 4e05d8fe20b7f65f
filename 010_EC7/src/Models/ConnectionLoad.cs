namespace EC7.Models
{
    /// <summary>The loads a column hands to the foundation at its connection.</summary>
    public class ConnectionLoad : ColumnLoads
    {
    }
}
