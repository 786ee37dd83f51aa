using System.Collections.Concurrent;
using System.Messaging;
using eBuzzDB;

namespace eBuzz.BaseClassesNStructs
{
    /// <summary>
    /// Base of every message category: the engine hands in the category's code, the category
    /// master rows and the subscribers, then passes each queued message to ProcessMessage.
    /// </summary>
    public abstract class BaseMessageCategory
    {
        protected string messageFormatter;
        protected Message rawMessage;
        protected eBuzzMessage enrichedMessage;
        protected int messageCatCode;
        protected ConcurrentDictionary<int, MessageCategoryMaster> msgCatInfoList;
        protected ConcurrentDictionary<UserInfoKey, UserInfo> subscriptionList;

        public abstract string MessageFormatter { get; set; }

        public abstract eBuzzMessage ProcessMessage(Message oMessage);

        public abstract string FormatMessage(string[] inputMessage);

        public void Initialize(int iMessageCatCode, ConcurrentDictionary<int, MessageCategoryMaster> oMsgCatInfoList, ConcurrentDictionary<UserInfoKey, UserInfo> oSubscriptionList)
        {
            messageCatCode = iMessageCatCode;
            msgCatInfoList = oMsgCatInfoList;
            subscriptionList = oSubscriptionList;
        }

        protected ConcurrentDictionary<UserInfoKey, UserInfo> GetSubscriptionList()
        {
            return subscriptionList;
        }
    }
}
