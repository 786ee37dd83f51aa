/*
 * Exercises the SIP category only through the base class's public members. The constructor
 * registers one subscriber keyed U1/G1, a master row for category 7 with vendor 2 and a
 * five-section template. It then deletes eBuzz.log so that each test reads only its own log lines.
 * xUnit creates a new instance for each test, so every test gets a fresh category and fresh
 * dictionaries.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Messaging;
using eBuzz.BaseClassesNStructs;
using eBuzz.EQMFMessages;
using eBuzzDB;
using Xunit;

namespace eBuzz.Tests
{
    public class EQMFSIPTests
    {
        const string C_S_TEMPLATE = "Order %%=SIPID=%% %%=Transaction Type=%% %%=Installment=%%|Prior %%=DATE=%%|Rejected %%=REASON=%%|Cancelled %%=Mod By=%%|Stopped %%=Created By=%%";
        /// <summary>
        /// Starts with '|' so that prefixing a type makes it field 0. The tests rely on Transaction
        /// Type at field 3, DATE at 7, REASON at 9, SIPID at 10, Installment at 16, Created By at
        /// 17 and Mod By at 18.
        /// </summary>
        const string C_S_EVENT = "|U1|G1|Buy|Fund A|Growth|500|2026-12-10|3|No funds|SIP9|NSE|EQ|10|Monthly|2026-01-01|12|WEB|APP";

        static readonly string sLogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eBuzz.log");

        readonly UserInfo oSubscriber = new UserInfo { UserName = "Subscriber One" };
        readonly EQMFSIP oCategory = new EQMFSIP();

        public EQMFSIPTests()
        {
            ConcurrentDictionary<int, MessageCategoryMaster> oMsgCatInfoList = new ConcurrentDictionary<int, MessageCategoryMaster>();
            oMsgCatInfoList[7] = new MessageCategoryMaster { SMSVenderId = 2 };
            ConcurrentDictionary<UserInfoKey, UserInfo> oSubscribers = new ConcurrentDictionary<UserInfoKey, UserInfo>();
            oSubscribers[new UserInfoKey { UserId = "U1", GroupId = "G1" }] = oSubscriber;
            oCategory.MessageFormatter = C_S_TEMPLATE;
            oCategory.Initialize(7, oMsgCatInfoList, oSubscribers);
            File.Delete(sLogFile);
        }

        [Fact]
        public void ProcessMessageBuildsNotificationForSubscriber()
        {
            // Substring(6) drops "|U1|G1" and keeps "|Buy|...". The padded " U1 " and "G1 " check
            // that ids are trimmed before lookup, and type 3 selects the rejection section.
            eBuzzMessage oMessage = oCategory.ProcessMessage(new Message("3| U1 |G1 " + C_S_EVENT.Substring(6)));

            Assert.Equal("SIP Order Message", oMessage.Subject);
            Assert.Equal(7, oMessage.MessageCatCode);
            Assert.Same(oSubscriber, Assert.Single(oMessage.SubscribedUsers));
            Assert.Equal(2, oMessage.PreferredSMSVendor);
            // Expects an empty string, not null.
            Assert.Equal("", oMessage.SenderName);
            Assert.Equal("Rejected No funds", oMessage.MessageContent);
        }

        [Theory]
        [InlineData("1", "Order SIP9 Buy 12")]
        [InlineData("2", "Prior 2026-12-10")]
        [InlineData("3", "Rejected No funds")]
        [InlineData("4", "Cancelled APP")]
        [InlineData("5", "Stopped WEB")]
        public void FormatMessagePicksSectionByEventType(string sType, string sExpected)
        {
            Assert.Equal(sExpected, oCategory.FormatMessage((sType + C_S_EVENT).Split('|')));
        }

        [Fact]
        public void UnknownSubscriberGivesEmptyMessageAndLogLine()
        {
            // Substring(3) keeps "|G1|Buy|...", giving user U2 in group G1, which has no
            // subscription.
            eBuzzMessage oMessage = oCategory.ProcessMessage(new Message("1|U2" + C_S_EVENT.Substring(3)));

            Assert.Null(oMessage.Subject);
            Assert.Null(oMessage.SubscribedUsers);
            Assert.Contains("Subscription Not Found For : U2 - G1", File.ReadAllText(sLogFile));
        }

        [Fact]
        public void BodyThatIsNotTextGivesEmptyMessageAndLogLine()
        {
            // The body is an int, not a string; the test expects the log to name
            // InvalidCastException.
            eBuzzMessage oMessage = oCategory.ProcessMessage(new Message(42));

            Assert.Null(oMessage.Subject);
            Assert.Null(oMessage.SubscribedUsers);
            Assert.Contains("InvalidCastException", File.ReadAllText(sLogFile));
        }

        /// <summary>
        /// In the first case section 2 is empty; in the second, type 6 lies past the two sections.
        /// Both fall back to the whole template and still fill its placeholders.
        /// </summary>
        [Theory]
        [InlineData("Order %%=SIPID=%%||Rejected", "2", "Order SIP9||Rejected")]
        [InlineData("Order %%=SIPID=%%|Prior", "6", "Order SIP9|Prior")]
        public void MissingSectionFallsBackToWholeTemplate(string sTemplate, string sType, string sExpected)
        {
            // Replacing the template after Initialize shows that the formatter can change once
            // setup is done.
            oCategory.MessageFormatter = sTemplate;

            Assert.Equal(sExpected, oCategory.FormatMessage((sType + C_S_EVENT).Split('|')));
            Assert.Contains("Message Category Format Master Not Found", File.ReadAllText(sLogFile));
        }
    }
}
