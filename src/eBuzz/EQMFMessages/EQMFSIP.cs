/*
 * Turns a queued message whose body is a pipe-delimited text record into an eBuzzMessage addressed
 * to the one subscriber that the record names. ProcessMessage keeps the incoming message in
 * rawMessage and the parsed result in enrichedMessage. ParseMessage splits the body, looks up the
 * subscriber by user and group id, and calls FormatMessage to build the text. FormatMessage picks
 * one of up to five templates from messageFormatter by the record's message type and fills the
 * template's placeholders from the record's fields. Failures during parsing are logged rather than
 * thrown.
 */
using System;
using System.Collections.Concurrent;
using System.Messaging;
using eBuzz.BaseClassesNStructs;
using eBuzzCommon;
using eBuzzDB;
using eBuzzEQSIPMessages;

namespace eBuzz.EQMFMessages
{
    public class EQMFSIP : BaseMessageCategory
    {
        public override string MessageFormatter
        {
            get
            {
                return messageFormatter;
            }

            set
            {
                messageFormatter = value;
            }
        }
        /// <summary>
        /// Each call overwrites rawMessage and enrichedMessage, so both describe only the latest
        /// message this instance handled.
        /// </summary>
        public override eBuzzMessage ProcessMessage(Message oMessage)
        {
            rawMessage = oMessage;
            enrichedMessage = ParseMessage(oMessage);
            return enrichedMessage;
        }

        /// <summary>
        /// In every path a freshly constructed eBuzzMessage is returned; when the body can't be
        /// read, has too few fields or names no subscriber, none of the fields below are set on it.
        /// </summary>
        private eBuzzMessage ParseMessage(Message oMessage)
        {
            eBuzzMessage oeBuzzMessage = new eBuzzMessage();
            string[] lsEQSIPMessage = null;
            try
            {
                // The body is cast to string; a non-string body lands in the catch below and
                // leaves lsEQSIPMessage null, so the indexing in the next block throws and is
                // logged there as well.
                lsEQSIPMessage = ((string)oMessage.Body).Split(EQMFConstants.C_S_FIELD_DELIMITER);

            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog("EQMFMessages.cs", "EQMFSIP", "ParseMessage", ex.ToString());
            }
            try
            {
                // Fields 1 and 2 are trimmed before they form the key, so padding in the record
                // doesn't prevent a match; a record with fewer than three fields throws here.
                ConcurrentDictionary<UserInfoKey, UserInfo> SubscribersList = GetSubscriptionList();
                UserInfoKey key;
                key.UserId = lsEQSIPMessage[EQMFConstants.C_V_POS_USERID].Trim();
                key.GroupId = lsEQSIPMessage[EQMFConstants.C_V_POS_GROUPID].Trim();
                UserInfo Value;
                if (SubscribersList.TryGetValue(key, out Value))
                {
                    oeBuzzMessage.RecDataTime = DateTime.Now;
                    oeBuzzMessage.Subject = "SIP Order Message";
                    oeBuzzMessage.MessageCatCode = messageCatCode;
                    oeBuzzMessage.SubscribedUsers = new UserInfo[] { Value };
                    // FormatMessage reads field 0 to choose the template and fields 3 to 18 to
                    // fill it.
                    oeBuzzMessage.MessageContent = FormatMessage(lsEQSIPMessage);
                    oeBuzzMessage.PreferredGatewayIds = null;
                    oeBuzzMessage.PreferredChannelTemplateIds = null;
                    oeBuzzMessage.MessageCategories = null;
                    oeBuzzMessage.PreferredUserCategories = null;
                    oeBuzzMessage.PreferredChannelIds = null;
                    oeBuzzMessage.PreferredSMSVendor = msgCatInfoList[messageCatCode].SMSVenderId;
                    // Replaces a null SenderName with an empty string and leaves any other value
                    // unchanged.
                    oeBuzzMessage.SenderName = null == oeBuzzMessage.SenderName ? "" : oeBuzzMessage.SenderName;
                }
                else
                {
                    // A record for a user without a subscription is logged only as info and yields
                    // an unfilled message.
                    LogWriter.WriteInfoLog("EQUITY SIP", "Subscription Not Found For : " + lsEQSIPMessage[EQMFConstants.C_V_POS_USERID].Trim() + " - " + lsEQSIPMessage[EQMFConstants.C_V_POS_GROUPID].Trim());
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog("EQMFMessages.cs", "EQMFSIP", "ParseMessage", ex.ToString());
            }
            return oeBuzzMessage;
        }
        public override string FormatMessage(string[] inputMessage)
        {
            String outputMessage = String.Empty;
            // Templates sit in messageFormatter in the order systematic order, prior notification,
            // rejection, cancellation, stopped.
            string[] lsMessageFormats = messageFormatter.Split('|');
            try
            {
                // Field 0 is one-based, so "3" becomes 2 and selects the rejection template; a
                // non-numeric value throws here and an empty string is returned.
                int iMessageType = Convert.ToInt32(inputMessage[EQMFConstants.C_V_POS_MSGTYPE]) - 1;
                // A branch is taken only when the type matches and its template exists and is
                // non-empty; otherwise control falls through to the fallback.
                if (lsMessageFormats.Length > 0 && !String.IsNullOrEmpty(lsMessageFormats[0]) && iMessageType == EQMFConstants.C_V_EQSIP_SYSTEMATICORDER)
                    outputMessage = lsMessageFormats[0];
                else if (lsMessageFormats.Length > 1 && !String.IsNullOrEmpty(lsMessageFormats[1]) && iMessageType == EQMFConstants.C_V_EQSIP_PRIORNOTIFICATION)
                    outputMessage = lsMessageFormats[1];
                else if (lsMessageFormats.Length > 2 && !String.IsNullOrEmpty(lsMessageFormats[2]) && iMessageType == EQMFConstants.C_V_EQSIP_REJECTIONMESSAGE)
                    outputMessage = lsMessageFormats[2];
                else if (lsMessageFormats.Length > 3 && !String.IsNullOrEmpty(lsMessageFormats[3]) && iMessageType == EQMFConstants.C_V_EQSIP_CANCELATIONMESSAGE)
                    outputMessage = lsMessageFormats[3];
                else if (lsMessageFormats.Length > 4 && !String.IsNullOrEmpty(lsMessageFormats[4]) && iMessageType == EQMFConstants.C_V_EQSIP_STOPPEDMESSAGE)
                    outputMessage = lsMessageFormats[4];
                else
                {
                    // The fallback uses the whole formatter, pipes included: with "A|B|C" and type
                    // "5", index 4 is past the three templates, so "A|B|C" is filled and an error
                    // is logged.
                    outputMessage = messageFormatter;
                    LogWriter.WriteErrorLog("EQSIPMessage.cs", "EQMFSIP", "FormatMessage", "Message Category Format Master Not Found");
                }
                // Each result is assigned at once, so with fewer than 19 fields the index error
                // stops the chain partway and the returned text keeps earlier replacements and
                // later placeholders. Matching is exact and case-sensitive and replaces every
                // occurrence.
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_TRANSACTIONTYPE, inputMessage[EQMFConstants.C_V_POS_TRANSACTIONTYPE]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_SCRIPSCHEME, inputMessage[EQMFConstants.C_V_POS_SCRIPSCHEME]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_TYPE, inputMessage[EQMFConstants.C_V_POS_TYPE]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_VALUEQTY, inputMessage[EQMFConstants.C_V_POS_VALUEQTY]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_DATE, inputMessage[EQMFConstants.C_V_POS_DATE]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_INSTALLMENTNUMBER, inputMessage[EQMFConstants.C_V_POS_INSTALLNUMBER]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_REASON, inputMessage[EQMFConstants.C_V_POS_REASON]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_SIPID, inputMessage[EQMFConstants.C_V_POS_SIPID]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_EXCHANGENAME, inputMessage[EQMFConstants.C_V_POS_EXCHANGENAME]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_SERIES, inputMessage[EQMFConstants.C_V_POS_SERIES]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_CAPPRICE, inputMessage[EQMFConstants.C_V_POS_CAPPRICE]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_FREQUENCY, inputMessage[EQMFConstants.C_V_POS_FREQUENCY]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_STARTDATE, inputMessage[EQMFConstants.C_V_POS_STARTDATE]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_TOTALINSTALLMENTS, inputMessage[EQMFConstants.C_V_POS_TOTALINSTALLMENTS]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_CREATEDBYPRODUCT, inputMessage[EQMFConstants.C_V_POS_CREATEDBYPRODUCT]);
                outputMessage = outputMessage.Replace(EQMFConstants.C_S_FORMAT_MODIFIEDBYPRODUCT, inputMessage[EQMFConstants.C_V_POS_MODIFIEDBYPRODUCT]);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog("EQSIPMessage.cs", "EQMFSIP", "FormatMessage", ex.ToString());
            }
            return outputMessage;
        }
    }
}
