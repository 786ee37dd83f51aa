namespace eBuzz.BaseClassesNStructs
{
    /// <summary>
    /// Finds a subscriber by user and group id; as a struct it compares by its field values.
    /// </summary>
    public struct UserInfoKey
    {
        public string UserId;
        public string GroupId;
    }
}
