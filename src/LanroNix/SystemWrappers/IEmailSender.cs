/*
 * Sends one message from a sender, through a given host, to a list of addresses.
 */
using System.Collections.Generic;

namespace LanroNix.SystemWrappers
{
    public interface IEmailSender
    {
        void Send(string from, string subject, string body, string host, IList<string> addresses);
    }
}
