namespace eBuzzDB
{
    /// <summary>
    /// One row of the message category master, keyed by its category code.
    /// </summary>
    public class MessageCategoryMaster
    {
        protected int smsVenderId;

        public int SMSVenderId
        {
            get { return smsVenderId; }
            set { smsVenderId = value; }
        }
    }
}
