/*
 * Fixed layout of the pipe-delimited SIP records that EQMFSIP reads: the field delimiter, each
 * field's position, the zero-based message type codes, and the placeholder tokens that
 * FormatMessage replaces inside templates.
 */
namespace eBuzzEQSIPMessages
{
    public class EQMFConstants
    {
        /// <summary>
        /// Splits incoming records into fields; FormatMessage splits templates on a literal '|'
        /// instead, so changing this value does not change the template separator.
        /// </summary>
        public const char C_S_FIELD_DELIMITER = '|';

        /// <summary>
        /// Display names for the five message types; the EQ and MF sets carry identical text in the
        /// same order as the codes below.
        /// </summary>
        public const string C_S_EQSIP_SYSTEMATICORDER = "Systematic Order";
        public const string C_S_EQSIP_PRIORNOTIFICATION = "Prior Notification";
        public const string C_S_EQSIP_REJECTIONMESSAGE = "Rejection Message";
        public const string C_S_EQSIP_CANCELATIONMESSAGE = "Cancelation Message";
        public const string C_S_EQSIP_STOPPEDMESSAGE = "Stopped Message";
        public const string C_S_MFSIP_SYSTEMATICORDER = "Systematic Order";
        public const string C_S_MFSIP_PRIORNOTIFICATION = "Prior Notification";
        public const string C_S_MFSIP_REJECTIONMESSAGE = "Rejection Message";
        public const string C_S_MFSIP_CANCELATIONMESSAGE = "Cancelation Message";
        public const string C_S_MFSIP_STOPPEDMESSAGE = "Stopped Message";

        /// <summary>
        /// Compared with the record's field 0 minus one, and equal to the template's index in the
        /// formatter string: a record type of "1" maps to 0.
        /// </summary>
        public const int C_V_EQSIP_SYSTEMATICORDER = 0;
        public const int C_V_EQSIP_PRIORNOTIFICATION = 1;
        public const int C_V_EQSIP_REJECTIONMESSAGE = 2;
        public const int C_V_EQSIP_CANCELATIONMESSAGE = 3;
        public const int C_V_EQSIP_STOPPEDMESSAGE = 4;

        /// <summary>
        /// Templates must spell each token exactly as here, spaces and capitals included, since
        /// replacement is case-sensitive; "%%=type=%%" is not contained in "%%=Transaction
        /// Type=%%", so neither replacement disturbs the other.
        /// </summary>
        public const string C_S_FORMAT_TRANSACTIONTYPE = "%%=Transaction Type=%%";
        public const string C_S_FORMAT_SCRIPSCHEME = "%%=Scrip/scheme=%%";
        public const string C_S_FORMAT_TYPE = "%%=type=%%";
        public const string C_S_FORMAT_VALUEQTY = "%%=value/Quantity=%%";
        public const string C_S_FORMAT_DATE = "%%=DATE=%%";
        public const string C_S_FORMAT_INSTALLMENTNUMBER = "%%=INSTALLMENT Number=%%";
        public const string C_S_FORMAT_REASON = "%%=REASON=%%";
        public const string C_S_FORMAT_SIPID = "%%=SIPID=%%";
        public const string C_S_FORMAT_EXCHANGENAME = "%%=Exchange Name=%%";
        public const string C_S_FORMAT_SERIES = "%%=Series=%%";
        public const string C_S_FORMAT_CAPPRICE = "%%=Cap Price=%%";
        public const string C_S_FORMAT_FREQUENCY = "%%=Frequency=%%";
        public const string C_S_FORMAT_STARTDATE = "%%=Start Date=%%";
        public const string C_S_FORMAT_TOTALINSTALLMENTS = "%%=Installment=%%";
        public const string C_S_FORMAT_CREATEDBYPRODUCT = "%%=Created By=%%";
        public const string C_S_FORMAT_MODIFIEDBYPRODUCT = "%%=Mod By=%%";
        /// <summary>
        /// Positions run from 0 to 18, so a record needs 19 fields before every placeholder can be
        /// filled; positions 1 and 2 form the subscriber key.
        /// </summary>
        public const int C_V_POS_MSGTYPE = 0;
        public const int C_V_POS_USERID = 1;
        public const int C_V_POS_GROUPID = 2;
        public const int C_V_POS_TRANSACTIONTYPE = 3;
        public const int C_V_POS_SCRIPSCHEME = 4;
        public const int C_V_POS_TYPE = 5;
        public const int C_V_POS_VALUEQTY = 6;
        public const int C_V_POS_DATE = 7;
        public const int C_V_POS_INSTALLNUMBER = 8;
        public const int C_V_POS_REASON = 9;
        public const int C_V_POS_SIPID = 10;

        public const int C_V_POS_EXCHANGENAME = 11;
        public const int C_V_POS_SERIES = 12;
        public const int C_V_POS_CAPPRICE = 13;
        public const int C_V_POS_FREQUENCY = 14;
        public const int C_V_POS_STARTDATE = 15;
        public const int C_V_POS_TOTALINSTALLMENTS = 16;
        public const int C_V_POS_CREATEDBYPRODUCT = 17;
        public const int C_V_POS_MODIFIEDBYPRODUCT = 18;
    }
}
