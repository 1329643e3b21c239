/*
 * Splits a TCP byte stream into UTF-8 text messages, each preceded by a fixed-size length prefix.
 * The parser alternates between reading the prefix and reading the body. It keeps partial progress
 * in its fields, so a frame can span any number of ConsumeBytes calls. SetState allocates a fresh
 * buffer on each switch, and Reset drops any half-read frame so parsing restarts at a prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationServerMessageParser
    {
        /// <summary>
        /// Selects which buffer the next bytes go to; the two offsets count bytes already placed in
        /// MessageLengthData or MessageData.
        /// </summary>
        private MessageParserState ParserState;
        private byte[] MessageLengthData;
        private int MessageLength;
        private uint CurrentMessageLengthOffset;
        private byte[] MessageData;
        private uint CurrentMessageOffset;

        private readonly uint MessageLengthIdentifierByteCount;
        private readonly uint MaximumMessageLengthBytes;

        private enum MessageParserState
        {
            ReadingMessageLength,
            ReadingMessage
        }

        /// <summary>
        /// BitConverter.ToInt32 reads the prefix, so the byte count must be at least 4. The
        /// controller passes 4 and 1048576.
        /// </summary>
        public AutomationServerMessageParser(uint messageLengthIdentifierByteCount, uint maximumMessageLength)
        {
            MessageLengthIdentifierByteCount = messageLengthIdentifierByteCount;
            MaximumMessageLengthBytes = maximumMessageLength;
            SetState(MessageParserState.ReadingMessageLength);
        }

        private void SetState(MessageParserState newState)
        {
            switch (newState)
            {
                case MessageParserState.ReadingMessageLength:
                {
                    // A new array each time, so a frame never sees bytes left from the previous
                    // one.
                    MessageLengthData = new byte[MessageLengthIdentifierByteCount];
                    CurrentMessageLengthOffset = 0;
                    MessageLength = 0;
                    break;
                }
                case MessageParserState.ReadingMessage:
                {
                    MessageData = new byte[MessageLength];
                    CurrentMessageOffset = 0;
                    break;
                }
            }

            ParserState = newState;
        }

        // A new connection starts on a frame's length, whatever the last one left half read.
        public void Reset()
        {
            SetState(MessageParserState.ReadingMessageLength);
        }

        /// <summary>
        /// Returns every message completed within this chunk, in order, possibly none. Example with
        /// a 4-byte prefix on a little-endian machine: a 7-byte chunk 05 00 00 00 'a' 'b' 'c'
        /// completes the prefix (length 5) and copies three body bytes, returning an empty list. A
        /// following 2-byte chunk 'd' 'e' finishes the body and returns "abcde".
        /// </summary>
        public List<string> ConsumeBytes(byte[] data, int dataLength)
        {
            List<string> parsedMessages = new List<string>();

            uint offset = 0;
            while (offset < dataLength)
            {
                switch (ParserState)
                {
                    case MessageParserState.ReadingMessageLength:
                    {
                        uint bytesCopied = CopyMaximumBytes(data, (uint) dataLength, offset, MessageLengthData, MessageLengthIdentifierByteCount,
                            CurrentMessageLengthOffset);

                        CurrentMessageLengthOffset += bytesCopied;
                        offset += bytesCopied;

                        // A zero length switches to ReadingMessage with an empty buffer. The empty
                        // string is emitted on the next loop pass, which only happens if more
                        // bytes of this or a later chunk follow.
                        if (CurrentMessageLengthOffset == MessageLengthIdentifierByteCount)
                        {
                            // BitConverter reads in the machine's byte order, the same order the
                            // server's SendMessage writes its own prefixes in.
                            MessageLength = BitConverter.ToInt32(MessageLengthData, 0);

                            // On a rejected length the state resets and the exception leaves the
                            // call, so messages already parsed from this chunk are not returned.
                            if (MessageLength < 0 || MessageLength > MaximumMessageLengthBytes)
                            {
                                //Throw let the server know we can't handle a message of this size.
                                SetState(MessageParserState.ReadingMessageLength);
                                throw new Exception();
                            }

                            SetState(MessageParserState.ReadingMessage);
                        }

                        break;
                    }
                    case MessageParserState.ReadingMessage:
                    {
                        uint bytesCopied = CopyMaximumBytes(data, (uint) dataLength, offset, MessageData, (uint) MessageLength,
                            CurrentMessageOffset);

                        CurrentMessageOffset += bytesCopied;
                        offset += bytesCopied;

                        // The uint offset and int length compare as long; the frame is complete
                        // once the body buffer is full.
                        if (CurrentMessageOffset == MessageLength)
                        {
                            string parsedString = Encoding.UTF8.GetString(MessageData);

                            parsedMessages.Add(parsedString);

                            SetState(MessageParserState.ReadingMessageLength);
                        }

                        break;
                    }
                }
            }

            return parsedMessages;
        }

        /// <summary>
        /// Copies as many bytes as both sides allow and returns that count. Example: a source of
        /// length 10 at offset 6 has 4 bytes left, and a 4-byte destination at offset 1 has room
        /// for 3, so 3 bytes are copied.
        /// </summary>
        private uint CopyMaximumBytes(Array sourceArray, uint sourceLength, uint sourceOffset, Array destinationArray, uint destinationLength,
            uint destinationOffset)
        {
            uint availableSourceBytes = sourceLength - sourceOffset;
            uint remainingDestinationBytes = destinationLength - destinationOffset;
            uint numBytes = Math.Min(availableSourceBytes, remainingDestinationBytes);

            Array.Copy(sourceArray, sourceOffset, destinationArray, destinationOffset, numBytes);

            return numBytes;
        }
    }
}
