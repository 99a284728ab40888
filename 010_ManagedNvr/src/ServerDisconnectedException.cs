/*
 * Exception whose constructor always sets the message "Server disconnected."
 */
using System;

public class ServerDisconnectedException : Exception
{
    public ServerDisconnectedException()
        : base("Server disconnected.")
    {
    }
}
