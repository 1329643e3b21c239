namespace Endure
{
    /**
     * A player's Endure account.  Extremely basic at this time.
     */
    public abstract class Account
    {
        /** Creates the default account, used when the player has not logged in */
        public static Account CreateNoAuth(string Id)
        {
            return new NoAuthAccount(Id);
        }

        /** Creates a Facebook account. */
        public static Account CreateFacebook(string Id, string Token)
        {
            return new FacebookAccount(Id, Token);
        }

        public abstract string Id { get; }

        public abstract string Token { get; }

        public abstract string AccountType { get; }
    }

    class FacebookAccount : Account
    {
        private static readonly string accountType = "fb";
        private string id;
        private string token;

        public FacebookAccount(string Id, string Token)
        {
            id = Id;
            token = Token;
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
                return token;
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
