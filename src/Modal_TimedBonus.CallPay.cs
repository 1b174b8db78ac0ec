public partial class Modal_TimedBonus
{
    /// <summary>
    /// Hands the payment to the Android activity; jo is set in Start.
    /// </summary>
    void CallPay(int id, float price, string productName)
    {
        jo.Call("pay", id, price, productName);
    }
}
