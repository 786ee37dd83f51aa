namespace eBuzz.BaseClassesNStructs
{
    /// <summary>
    /// A subscriber to a message category.
    /// </summary>
    public class UserInfo
    {
        protected string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
    }
}
