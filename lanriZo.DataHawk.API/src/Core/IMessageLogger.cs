/*
 * Publishes info, warning or error messages as plain text or as a format string with arguments.
 */
namespace lanriZo.DataHawk.API.Core
{
    public interface IMessageLogger
    {
        object Configuration { get; }

        void Publish(MessageTypeEnum messageType, string message);

        void Publish(MessageTypeEnum messageType, string format, params object[] arg);
    }

    
}
