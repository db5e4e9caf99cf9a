/*
 * Registers a callback for message type 1, serializes a 2.5 float message into a buffer of exactly
 * its byteSize, disposes it, then feeds the bytes back so the callback prints the value.
 */
using System;
using TorlaNex.Utilities.NetMessage;
using TorlaNex.Utilities.NetMessage.Interpreters;

MessageHandle.AddHandle(1, new MessageHandleType<NFloat>(message =>
    Console.WriteLine("Type " + message.Type + " arrived with " + message.Content.value)));

var outgoing = MessageHandle.Create<NFloat>(1);
outgoing.Content.value = 2.5f;
var bytes = new ByteArr(new byte[outgoing.byteSize]);
outgoing.Empty(bytes);
outgoing.Dispose();

MessageHandle.Create(bytes);
