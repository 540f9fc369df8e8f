/*
 * Pairs a length in milliseconds with a text label and supplies a fixed list of preset lengths
 * from one minute to one year.
 */
using System;
using System.Collections.Generic;

namespace BrineFen
{
    public class MessageDuration
    {
        public string mTextString = null;
        /// <summary>
        /// Stored as long because the largest presets exceed the int range.
        /// </summary>
        protected long mLengthInMs;

        public MessageDuration(long pLengthInMs, string pTextString)
        {
            mLengthInMs = pLengthInMs;
            mTextString = pTextString;
        }

        /// <summary>
        /// Returns the label; it is a separate method from Object.ToString, not an override of it.
        /// </summary>
        public String toString()
        {
            return this.mTextString;
        }

        public String TextString
        {
            get { return this.mTextString; }
            set { this.mTextString = value; }
        }

        public long Duration
        {
            get { return this.mLengthInMs; }
            set { this.mLengthInMs = value; }
        }

        /// <summary>
        /// Builds a fresh list on each call, so a caller may change it without affecting others.
        /// The 21 entries rise in order, each a multiple of 60000 ms, for example 5400000 = 90 ×
        /// 60000 for one and a half hours. The last two, 2419200000 and 31536000000, are beyond
        /// int.MaxValue (2147483647), and the final one needs the L suffix to compile as a long.
        /// </summary>
        public static List<MessageDuration> getDefaultMessageDurationList()
        {
            return new List<MessageDuration>
                       {
                           new MessageDuration(60000, "One Minute"),
                           new MessageDuration(120000, "Two Minutes"),
                           new MessageDuration(180000, "Three Minutes"),
                           new MessageDuration(240000, "Four Minutes"),
                           new MessageDuration(300000, "Five Minutes"),
                           new MessageDuration(600000, "Ten Minutes"),
                           new MessageDuration(1200000, "Twenty Minutes"),
                           new MessageDuration(1800000, "Thirty Minutes"),
                           new MessageDuration(3600000, "One Hour"),
                           new MessageDuration(5400000, "One and a Half Hours"),
                           new MessageDuration(7200000, "Two Hours"),
                           new MessageDuration(14400000, "Four Hours"),
                           new MessageDuration(28800000, "Eight Hours"),
                           new MessageDuration(57600000, "Sixteen Hours"),
                           new MessageDuration(86400000, "One Day"),
                           new MessageDuration(172800000, "Two Days"),
                           new MessageDuration(345600000, "Four Days"),
                           new MessageDuration(604800000, "One Week"),
                           new MessageDuration(1209600000, "Two Weeks"),
                           new MessageDuration(2419200000, "Four Weeks"),
                           new MessageDuration(31536000000L, "One Year")
                       };
        }
    }
    }
