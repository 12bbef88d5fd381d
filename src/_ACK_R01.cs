namespace Cobasb101Stub
{
    /// <summary>
    /// Typed DataSet of the ACK.R01 message.
    /// </summary>
    public class _ACK_R01 : System.Data.DataSet
    {
    }
}
