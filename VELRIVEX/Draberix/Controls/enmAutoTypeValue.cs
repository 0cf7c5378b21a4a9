namespace Draberix.Controls
{
    /// <summary>
    /// Tipo do valor digitado num kcmTextBox; cada tipo tem as grafias usadas nos formulários.
    /// </summary>
    public enum enmAutoTypeValue
    {
        atvString = 0,
        Integer = 1,
        atvInteger = Integer,
        WhenIsInt = Integer,
        Decimal = 2,
        StringDate = 3,
        atvDate = StringDate
    }
}
