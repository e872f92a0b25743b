/*
 * Severity levels a message logger attaches to each published message.
 */
namespace lanriZo.DataHawk.API.Core
{
    public enum MessageTypeEnum
    {
        Info,
        Error,
        Warning
    }
}
