namespace Endure
{
    /**
     * The account of a player who has not logged in: known by the device's id alone.
     */
    class NoAuthAccount : Account
    {
        private static readonly string accountType = "noauth";
        private string id;

        public NoAuthAccount(string Id)
        {
            id = Id;
        }

        public override string Id
        {
            get
            {
                return id;
            }
        }

        public override string Token
        {
            get
            {
                return string.Empty;
            }
        }

        public override string AccountType
        {
            get
            {
                return accountType;
            }
        }
    }
}
