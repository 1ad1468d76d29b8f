/*
 * Single key naming the message box entry.
 */
namespace Constant
{
    public static class MessageBoxConstant
    {
        public const string MESSAGE_BOX_KEY = "MESSAGE_BOX";

    }
}
