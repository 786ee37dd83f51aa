/*
 * A plain holder for one notification in which each property reads and writes its own protected
 * field with no checks. Unset strings and arrays stay null, and a subclass can reach the fields
 * directly. The tests show the category filling Subject, MessageCatCode, SubscribedUsers,
 * PreferredSMSVendor, SenderName and MessageContent for a matched subscriber. An unknown
 * subscriber or an unreadable body leaves Subject and SubscribedUsers null.
 */
using System;

namespace eBuzz.BaseClassesNStructs
{
    /// <summary>
    /// The notification built from one queued message, handed back to the engine to send.
    /// </summary>
    public class eBuzzMessage
    {
        /// <summary>
        /// Stays at DateTime.MinValue unless a caller sets it.
        /// </summary>
        protected DateTime recDataTime;
        protected string subject;
        protected string messageContent;
        protected string senderName;
        protected int messageCatCode;
        /// <summary>
        /// The tests show this taken from the SMSVenderId of the category master row whose key is
        /// the category code.
        /// </summary>
        protected int preferredSMSVendor;
        /// <summary>
        /// Null means no subscriber was found; the tests expect exactly one user when a match
        /// exists.
        /// </summary>
        protected UserInfo[] subscribedUsers;
        /// <summary>
        /// The setters keep the caller's array itself, so later changes to that array show through
        /// these getters.
        /// </summary>
        protected int[] preferredGatewayIds;
        protected int[] preferredChannelTemplateIds;
        protected int[] messageCategories;
        protected int[] preferredUserCategories;
        protected int[] preferredChannelIds;

        public DateTime RecDataTime
        {
            get { return recDataTime; }
            set { recDataTime = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string MessageContent
        {
            get { return messageContent; }
            set { messageContent = value; }
        }

        public string SenderName
        {
            get { return senderName; }
            set { senderName = value; }
        }

        public int MessageCatCode
        {
            get { return messageCatCode; }
            set { messageCatCode = value; }
        }

        public int PreferredSMSVendor
        {
            get { return preferredSMSVendor; }
            set { preferredSMSVendor = value; }
        }

        public UserInfo[] SubscribedUsers
        {
            get { return subscribedUsers; }
            set { subscribedUsers = value; }
        }

        public int[] PreferredGatewayIds
        {
            get { return preferredGatewayIds; }
            set { preferredGatewayIds = value; }
        }

        public int[] PreferredChannelTemplateIds
        {
            get { return preferredChannelTemplateIds; }
            set { preferredChannelTemplateIds = value; }
        }

        public int[] MessageCategories
        {
            get { return messageCategories; }
            set { messageCategories = value; }
        }

        public int[] PreferredUserCategories
        {
            get { return preferredUserCategories; }
            set { preferredUserCategories = value; }
        }

        public int[] PreferredChannelIds
        {
            get { return preferredChannelIds; }
            set { preferredChannelIds = value; }
        }
    }
}
