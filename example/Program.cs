/*
 * Wraps each line read from standard input in a queued message, passes it to the SIP category, and
 * prints the fields of the notification that comes back. Before the loop it builds one category
 * master row and two subscribers in memory, picks a template, and hands all three to the category
 * through Initialize.
 */
using System;
using System.Collections.Concurrent;
using System.Messaging;
using eBuzz.BaseClassesNStructs;
using eBuzz.EQMFMessages;
using eBuzzDB;

namespace eBuzzExample
{
    /// <summary>
    /// Stands in for the engine that hosts message categories: sets up the SIP category, then
    /// passes each event line from standard input to it as a queued text message.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Holds five sections joined by '|'. The tests show FormatMessage choosing the section
        /// whose position matches the event's first field, 1 to 5, and filling each %%=name=%%
        /// placeholder from a field of the event.
        /// </summary>
        const string C_S_TEMPLATE =
            "SIP %%=SIPID=%%: %%=Transaction Type=%% of %%=value/Quantity=%% in %%=Scrip/scheme=%% (%%=type=%%, %%=Exchange Name=%% %%=Series=%%) on %%=DATE=%%, installment %%=INSTALLMENT Number=%% of %%=Installment=%%."
            + "|SIP %%=SIPID=%%: %%=Frequency=%% installment %%=INSTALLMENT Number=%% of %%=value/Quantity=%% in %%=Scrip/scheme=%% at cap price %%=Cap Price=%% is due on %%=DATE=%%."
            + "|SIP %%=SIPID=%%: order in %%=Scrip/scheme=%% on %%=DATE=%% was rejected: %%=REASON=%%."
            + "|SIP %%=SIPID=%% started on %%=Start Date=%% was cancelled by %%=Mod By=%%."
            + "|SIP %%=SIPID=%% created by %%=Created By=%% was stopped: %%=REASON=%%.";

        static void Main(string[] args)
        {
            // This code must match the master row's key below; the tests show the vendor id 2
            // reaching PreferredSMSVendor only through that row.
            const int iMessageCatCode = 7;
            ConcurrentDictionary<int, MessageCategoryMaster> oMsgCatInfoList = new ConcurrentDictionary<int, MessageCategoryMaster>();
            oMsgCatInfoList[iMessageCatCode] = new MessageCategoryMaster { SMSVenderId = 2 };
            ConcurrentDictionary<UserInfoKey, UserInfo> oSubscribers = new ConcurrentDictionary<UserInfoKey, UserInfo>();
            // Events find a subscriber by their second and third fields, user id and group id; the
            // tests show surrounding spaces in those fields are ignored.
            oSubscribers[new UserInfoKey { UserId = "U1001", GroupId = "G01" }] = new UserInfo { UserName = "First Subscriber" };
            oSubscribers[new UserInfoKey { UserId = "U1002", GroupId = "G02" }] = new UserInfo { UserName = "Second Subscriber" };

            EQMFSIP oCategory = new EQMFSIP();
            // A template given as the first argument replaces the built-in one.
            oCategory.MessageFormatter = args.Length > 0 ? args[0] : C_S_TEMPLATE;
            // Initialize only stores the code and both dictionaries by reference, so it must run
            // before the first ProcessMessage.
            oCategory.Initialize(iMessageCatCode, oMsgCatInfoList, oSubscribers);

            string sLine;
            // ReadLine returns null at end of input, which ends the loop.
            while ((sLine = Console.ReadLine()) != null)
            {
                eBuzzMessage oeBuzzMessage = oCategory.ProcessMessage(new Message(sLine));
                // The tests show that an unknown subscriber or an unreadable body leaves
                // SubscribedUsers and Subject null, so only this line is printed.
                if (oeBuzzMessage.SubscribedUsers == null)
                {
                    Console.WriteLine("No subscriber for this event.");
                    continue;
                }
                Console.WriteLine("Subject: " + oeBuzzMessage.Subject);
                Console.WriteLine("Category: " + oeBuzzMessage.MessageCatCode);
                Console.WriteLine("Subscriber: " + oeBuzzMessage.SubscribedUsers[0].UserName);
                Console.WriteLine("SMS vendor: " + oeBuzzMessage.PreferredSMSVendor);
                Console.WriteLine("Content: " + oeBuzzMessage.MessageContent);
            }
        }
    }
}
